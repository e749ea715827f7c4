/*
 * Attaches stored content to a lead; the non-nullable lead and user keys make both links required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Usuarios;

namespace WellaNix.Leads
{
    public class LeadArquivo : WellaNix.Base.BaseEntidade
    {
        #region -> IdLead
        public int IdLead { get; set; }
        [ForeignKey("IdLead")]
        public virtual Lead Lead { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// Maps Arquivo to a non-Unicode varchar(max) column instead of the default string mapping,
        /// so its length is unbounded.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Arquivo { get; set; }
        public string Observacao  { get; set; }
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        #endregion
    }
}
