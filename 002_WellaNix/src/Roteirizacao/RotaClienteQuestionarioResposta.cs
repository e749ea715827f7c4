/*
 * Entity for one answer to a Questionario within a RotaClienteResposta. It holds the answer text,
 * an action text, a decimal Nota and a Correta flag, and item-level details sit below it in
 * RotaClienteQuestionarioItemResposta.
 */
using WellaNix.Base;
using WellaNix.Formularios;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaClienteQuestionarioResposta : BaseEntidade
    {
        public int IdRotaClienteResposta { get; set; }
        [ForeignKey("IdRotaClienteResposta")]
        public virtual RotaClienteResposta RotaClienteResposta { get; set; }
        /// <summary>
        /// This is a direct link to RotaResposta, kept in a separate column from the one reachable
        /// through RotaClienteResposta.IdRotaResposta.
        /// </summary>
        public int IdRotaResposta { get; set; }
        [ForeignKey("IdRotaResposta")]
        public virtual RotaResposta RotaResposta { get; set; }

        public int IdQuestionario { get; set; }
        [ForeignKey("IdQuestionario")]
        public virtual Questionario Questionario { get; set; }
        public int? IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// IdTipoIndicador is optional, like IdCriterio, so a row may have no TipoIndicador.
        /// </summary>
        public int? IdTipoIndicador { get; set; }
        [ForeignKey("IdTipoIndicador")]
        public virtual TipoIndicador TipoIndicador { get; set; }
    }
}
