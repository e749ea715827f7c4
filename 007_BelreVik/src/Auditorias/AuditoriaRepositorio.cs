/*
 * Repository for Auditoria that adds nothing to what BaseRepositorio supplies.
 */
using QualeMex.Atividades;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data.SqlClient;
using WellaNix.Global;

namespace BelreVik.Auditorias
{
    public class AuditoriaRepositorio : BaseRepositorio<Auditoria>
    {

    }
}
