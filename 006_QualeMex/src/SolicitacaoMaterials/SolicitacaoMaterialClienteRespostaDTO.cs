/*
 * Client response to a material request: request and client ids, check-in and check-out
 * coordinates, times, battery and network, an observation, and the questionnaire answers given.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialClienteRespostaDTO: QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdSolicitacaoMaterial { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        /// <summary>
        /// Coordinates are doubles that default to 0 when unset, so 0,0 cannot be told apart from a
        /// missing value.
        /// </summary>
        [CampoApp]
        public double LatitudeIn { get; set; }
        [CampoApp]
        public double LongitudeIn { get; set; }
        [CampoApp]
        public double LatitudeOut { get; set; }
        [CampoApp]
        public double LongitudeOut { get; set; }
        [CampoApp]
        public string CheckIn { get; set; }
        [CampoApp]
        public string CheckOut { get; set; }
        [CampoApp]
        public string BateriaIn { get; set; }
        [CampoApp]
        public string BateriaOut { get; set; }
        [CampoApp]
        public string RedeIn { get; set; }
        [CampoApp]
        public string RedeOut { get; set; }
        /// <summary>
        /// Observacao and the list below lack CampoApp, unlike every property above.
        /// </summary>
        public string Observacao { get; set; }
        public virtual List<SolicitacaoMaterialClienteQuestionarioRespostaDTO> ListaSolicitacaoMaterialClienteQuestionarioResposta { get; set; }
    }
}
