/*
 * Lists days for a RelatoriosAutomaticosEmail, one row per IdTipoDiaSemana; that id has no
 * ForeignKey navigation, so no related row is linked.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RelatoriosAutomaticosEmailDiaSemana : BaseEntidade
    {
        public int IdRelatoriosAutomaticosEmail { get; set; }
        [ForeignKey("IdRelatoriosAutomaticosEmail")]
        public virtual RelatoriosAutomaticosEmail RelatoriosAutomaticosEmail { get; set; }

        public int IdTipoDiaSemana { get; set; }
    }
}
