/*
 * Holds one integer Valor with its Indicador text for a user, all marked CampoApp;
 * RelatorioDetalhePesquisaDTO carries a list of these.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioDetalhePesquisaIndicadorDTO
    public class RelatorioDetalhePesquisaIndicadorDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public int Valor { get; set; }

        [CampoApp]
        public string Indicador { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioDetalhePesquisaIndicadorDTO
}
