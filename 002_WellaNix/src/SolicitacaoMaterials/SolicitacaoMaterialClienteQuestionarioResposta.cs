/*
 * A questionario answer within a SolicitacaoMaterialClienteResposta. It holds the Resposta and
 * RespostaAcao text, a Nota, a Correta flag and optional Criterio and TipoIndicador links.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Formularios;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SolicitacaoMaterialClienteQuestionarioResposta : BaseEntidade
    {
        public int IdSolicitacaoMaterialClienteResposta { get; set; }

        [ForeignKey("IdSolicitacaoMaterialClienteResposta")]
        public virtual SolicitacaoMaterialClienteResposta SolicitacaoMaterialClienteResposta { get; set; }

        /// <summary>
        /// IdSolicitacaoMaterial is stored here as well as on the parent
        /// SolicitacaoMaterialClienteResposta, and nothing in these classes keeps the two ids
        /// equal.
        /// </summary>
        public int IdSolicitacaoMaterial { get; set; }

        [ForeignKey("IdSolicitacaoMaterial")]
        public virtual SolicitacaoMaterial SolicitacaoMaterial { get; set; }

        public int IdQuestionario { get; set; }

        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }

        public int? IdCriterio { get; set; }

        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        public string Resposta { get; set; }

        public string RespostaAcao { get; set; }

        /// <summary>
        /// Nota and Correta are non-nullable, so an unscored answer reads as 0 and false.
        /// </summary>
        public decimal Nota { get; set; }

        public bool Correta { get; set; }

        public string GUID { get; set; }

        public int? IdTipoIndicador { get; set; }

        [ForeignKey("IdTipoIndicador")]
        public virtual TipoIndicador TipoIndicador { get; set; }
    }
}
