/*
 * Repository for CargaProdutoCyvilia, relying entirely on the operations inherited from
 * BaseRepositorio.
 */
using QualeMex.Clientes;
using WellaNix.Cargas.Cyvilia;
using WellaNix.Clientes;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data.SqlClient;

namespace BelreVik.Cargas.Cyvilia
{
    public class CargaProdutoCyviliaRepositorio : BaseRepositorio<CargaProdutoCyvilia>
    {
    }
}
