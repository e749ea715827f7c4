/*
 * Join entity: each row pairs one Lead with one ProdutoLead, so a lead's products of interest are
 * its rows here, and both keys are non-nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Leads
{
    public class LeadProdutoInteresse : WellaNix.Base.BaseEntidade
    {
        #region -> IdLead
        public int IdLead { get; set; }
        [ForeignKey("IdLead")]
        public virtual Lead Lead { get; set; }
        #endregion
        #region -> IdProdutoLead
        public int IdProdutoLead { get; set; }
        [ForeignKey("IdProdutoLead")]
        public virtual ProdutoLead ProdutoLead { get; set; }
        #endregion
    }
}
