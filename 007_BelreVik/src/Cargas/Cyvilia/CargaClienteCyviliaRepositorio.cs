/*
 * Repository for CargaClienteCyvilia that adds nothing to the inherited BaseRepositorio
 * operations.
 */
using WellaNix.Cargas.Cyvilia;
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Data.SqlClient;
using QualeMex.Clientes;

namespace BelreVik.Cargas.Cyvilia
{
    public class CargaClienteCyviliaRepositorio : BaseRepositorio<CargaClienteCyvilia>
    {

    }
}
