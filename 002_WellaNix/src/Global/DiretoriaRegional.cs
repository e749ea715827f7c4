/*
 * Join entity between Diretoria and Regional; both keys are non-nullable ints, so each row pairs
 * exactly one Diretoria with one Regional.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class DiretoriaRegional : BaseEntidade
    {
        public int IdDiretoria { get; set; }
        [ForeignKey("IdDiretoria")]
        public virtual Diretoria Diretoria { get; set; }

        public int IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }
    }
}
