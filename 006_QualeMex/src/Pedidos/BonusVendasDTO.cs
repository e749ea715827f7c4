/*
 * Carries one line of text Titulo, Indicador and Valor plus an integer IdTipoIndicador, all marked
 * CampoApp, on top of BaseDTO; RetornoBonusVendasDTO holds lists of it.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region BonusVendasDTO
    public class BonusVendasDTO : BaseDTO
    {
        #region Propriedades
        [CampoApp]
        public string Titulo { get; set; }

        [CampoApp]
        public string Indicador { get; set; }

        [CampoApp]
        public string Valor { get; set; }

        [CampoApp]
        public int IdTipoIndicador { get; set; }
        #endregion Propriedades
    }
    #endregion BonusVendasDTO
}
