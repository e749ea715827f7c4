/*
 * One answer inside a RespostaFacilitiesCronogramaTarefasQuestionario: the required parent key,
 * the Resposta text and a GUID string.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Formularios;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RespostaFacilitiesCronogramaTarefasQuestionarioItem : BaseEntidade
    {
        public int IdRespostaFacilitiesCronogramaTarefasQuestionario { get; set; }

        [ForeignKey("IdRespostaFacilitiesCronogramaTarefasQuestionario")]
        public virtual RespostaFacilitiesCronogramaTarefasQuestionario RespostaFacilitiesCronogramaTarefasQuestionario { get; set; }

        /// <summary>
        /// IdItem and IdUsuario are nullable, so Item and Usuario are optional relationships and
        /// may load as null.
        /// </summary>
        public int? IdItem { get; set; }

        [ForeignKey("IdItem")]
        public virtual Item Item { get; set; }

        public string GUID { get; set; }

        public int? IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public string Resposta { get; set; }
    }
}
