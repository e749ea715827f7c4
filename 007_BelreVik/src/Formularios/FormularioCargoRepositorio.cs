/*
 * Declares a repository over FormularioCargo that adds no members to BaseRepositorio.
 */
using BelreVik.Base;
using System.Data.SqlClient;
using WellaNix.Formularios;

namespace BelreVik.Formularios
{
    public class FormularioCargoRepositorio : BaseRepositorio<FormularioCargo>
    {
    }
}
