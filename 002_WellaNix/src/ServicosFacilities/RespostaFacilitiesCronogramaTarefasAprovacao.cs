/*
 * An approval decision on a RespostaFacilitiesCronogramaTarefas by a required Usuario, recording
 * its Status as a Valor row along with a Justificativa text.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RespostaFacilitiesCronogramaTarefasAprovacao : BaseEntidade
    {
        public int IdRespostaFacilitiesCronogramaTarefas { get; set; }

        [ForeignKey("IdRespostaFacilitiesCronogramaTarefas")]
        public virtual RespostaFacilitiesCronogramaTarefas RespostaFacilitiesCronogramaTarefas { get; set; }

        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// An unset IdStatus is 0, not null, and the required relationship expects it to name an
        /// existing Valor row.
        /// </summary>
        public int IdStatus { get; set; }

        [ForeignKey("IdStatus")]
        public virtual Valor Status { get; set; }

        public string Justificativa { get; set; }
    }
}
