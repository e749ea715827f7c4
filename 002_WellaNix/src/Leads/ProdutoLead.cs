/*
 * Describes a product that leads can be linked to, owned by one Empresa and placed in one Cidade,
 * with an address and coordinates. Its type and option links have nullable keys, so they can be
 * left empty. LeadProdutoInteresse, ProdutoLeadArquivo and ResponsavelProdutoLead refer back to it
 * through IdProdutoLead.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Leads
{
    public class ProdutoLead : WellaNix.Base.BaseEntidade
    {
        #region -> IdEmpresa
        public string Descricao { get; set; }
        public decimal Preco { get; set; }
        [MaxLength(50)]
        public string Codigo { get; set; }
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        [MaxLength(100)]
        public string Logradouro { get; set; }
        [MaxLength(100)]
        public string Numero { get; set; }
        [MaxLength(100)]
        public string Complemento { get; set; }
        [MaxLength(100)]
        public string Bairro { get; set; }
        /// <summary>
        /// Limited to 8 characters: a value of 8 digits fits, but a 9-character value with a
        /// separator is rejected by validation and exceeds the column length.
        /// </summary>
        [MaxLength(8)]
        public string CEP { get; set; }
        #region -> IdCidade
        public int IdCidade { get; set; }
        [ForeignKey("IdCidade")]
        public virtual Cidade Cidade { get; set; }
        #endregion
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Boolean MostraEndereco { get; set; }
        #region -> IdTipoProdutoLead
        public int? IdTipoProdutoLead { get; set; }
        [ForeignKey("IdTipoProdutoLead")]
        public virtual TipoProdutoLead TipoProdutoLead { get; set; }
        #endregion

        #region -> IdTipoOpcaoProdutoLead
        public int? IdTipoOpcaoProdutoLead { get; set; }
        [ForeignKey("IdTipoOpcaoProdutoLead")]
        public virtual TipoOpcaoProdutoLead TipoOpcaoProdutoLead { get; set; }
        #endregion
        #endregion
    }
}
