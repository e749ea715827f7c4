using System.Data.SqlClient;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Global
{
    /// <summary>
    /// Stores justification images through the generic base repository alone.
    /// </summary>
    public class AgendaJustificativaImagemRepositorio : BaseRepositorio<AgendaJustificativaImagem>
    {

    }
}
