/*
 * Defines the lead entity that HistoricoLead, LeadArquivo and LeadProdutoInteresse refer to
 * through IdLead. Each lead must reference an Empresa, a TipoFaseLead and a TipoOrigemLead through
 * non-nullable keys, while its Usuario and JsonRetorno links are optional because their keys are
 * nullable. Each [ForeignKey] attribute names the scalar key for its navigation, because Id-first
 * names don't fit Entity Framework's default key naming.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Leads
{
    public class Lead : WellaNix.Base.BaseEntidade
    {
        #region -> IdEmpresa
        public string Nome { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
        public string Mensagem { get; set; }     
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        #endregion

        #region -> IdUsuario
        public int? IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        #endregion

        #region -> IdTipoFaseLead
        public int IdTipoFaseLead { get; set; }
        [ForeignKey("IdTipoFaseLead")]
        public virtual TipoFaseLead TipoFaseLead { get; set; }
        #endregion

        #region -> IdTipoOrigemLead
        public int IdTipoOrigemLead { get; set; }
        [ForeignKey("IdTipoOrigemLead")]
        public virtual TipoOrigemLead TipoOrigemLead { get; set; }
        #endregion
        #region -> IdJsonRetorno
        public int? IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }
        #endregion
        public string GUID { get; set; }
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        /// <summary>
        /// Telefone and NumeroTelefone are separate columns, and nothing in this class copies one
        /// into the other.
        /// </summary>
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }
    }
}
