/*
 * Assigns a Usuario to a ProdutoLead, with an integer Ordem on each assignment; both keys are
 * required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Leads
{
    public class ResponsavelProdutoLead : WellaNix.Base.BaseEntidade
    {

        #region -> IdProdutoLead
        public int IdProdutoLead { get; set; }
        [ForeignKey("IdProdutoLead")]
        public virtual ProdutoLead ProdutoLead { get; set; }
        #endregion
        #region -> IdResponsavel
        public int IdResponsavel { get; set; }
        /// <summary>
        /// The key is named IdResponsavel while the navigation is named Usuario, so this attribute
        /// is what ties the two together.
        /// </summary>
        [ForeignKey("IdResponsavel")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion
        public int Ordem { get; set; }

    }
}
