/*
 * One questionnaire answer within a client response to a material request. It holds the parent
 * response and request ids, the questionnaire, an optional criterion and indicator type, answer
 * and action texts, a score, correctness, a GUID and the item-level answers. Every property
 * carries CampoApp.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialClienteQuestionarioRespostaDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdSolicitacaoMaterialClienteResposta { get; set; }
        [CampoApp]
        public int IdSolicitacaoMaterial { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public int? IdCriterio { get; set; }
        [CampoApp]
        public string Resposta { get; set; }
        [CampoApp]
        public string RespostaAcao { get; set; }
        [CampoApp]
        public decimal Nota { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public int? IdTipoIndicador { get; set; }
        /// <summary>
        /// Virtual list of item answers, each pointing back through
        /// IdSolicitacaoMaterialClienteQuestionarioResposta.
        /// </summary>
        [CampoApp]
        public virtual List<SolicitacaoMaterialClienteQuestionarioItemRespostaDTO> ListaSolicitacaoMaterialClienteQuestionarioItemResposta { get; set; }
    }
}
