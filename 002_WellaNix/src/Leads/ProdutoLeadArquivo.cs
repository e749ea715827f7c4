/*
 * Attaches stored content to a ProdutoLead with the same shape as LeadArquivo: required product
 * and user keys, a GUID and an observation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Usuarios;

namespace WellaNix.Leads
{
    public class ProdutoLeadArquivo : WellaNix.Base.BaseEntidade
    {
        #region ->
        public int IdProdutoLead { get; set; }
        [ForeignKey("IdProdutoLead")]
        public virtual ProdutoLead ProdutoLead { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// varchar(max) keeps Arquivo unbounded and non-Unicode.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Arquivo { get; set; }
        public string Observacao { get; set; }
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        #endregion
    }
}
