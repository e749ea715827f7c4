/*
 * Join between Regional and Filial; both keys are non-nullable, so each row links one region to
 * one branch.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class RegionalFilial : BaseEntidade
    {
        public int IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }

        public int IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }
    }
}
