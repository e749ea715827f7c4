/*
 * One item-level answer within a SolicitacaoMaterialClienteQuestionarioResposta, which it must
 * reference. It records prices, quantities, frentes, stock, Validade and Lote. It can also link
 * Produto, Categoria, SubCategoria, Marca, Familia, divulgacao details, an Item and a Criterio.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Global;
    using WellaNix.Formularios;
    using WellaNix.Produtos;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SolicitacaoMaterialClienteQuestionarioItemResposta : BaseEntidade
    {
        public int IdSolicitacaoMaterialClienteQuestionarioResposta { get; set; }

        [ForeignKey("IdSolicitacaoMaterialClienteQuestionarioResposta")]
        public virtual SolicitacaoMaterialClienteQuestionarioResposta SolicitacaoMaterialClienteQuestionarioResposta { get; set; }

        /// <summary>
        /// Every link after the parent uses a nullable key, so each navigation may be null and must
        /// be checked before use.
        /// </summary>
        public int? IdProduto { get; set; }

        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public int? IdTipoProduto { get; set; }

        [ForeignKey("IdTipoProduto")]
        public virtual Valor TipoProduto { get; set; }

        /// <summary>
        /// ValorMinimo, ValorMaximo, ValorItem and ValorItemCompra are non-nullable decimals, so an
        /// unset value is 0, and no ordering between minimum and maximum is enforced here.
        /// </summary>
        public decimal ValorMinimo { get; set; }

        public decimal ValorMaximo { get; set; }

        public decimal ValorItem { get; set; }

        public decimal ValorItemCompra { get; set; }

        /// <summary>
        /// ProdutoPresente defaults to false and the int counts to 0, so a row saved without them
        /// reads as an absent product with zero quantity and zero frentes.
        /// </summary>
        public bool ProdutoPresente { get; set; }

        public int Quantidade { get; set; }

        public int TotalFrente { get; set; }

        public int FrenteProduto { get; set; }

        public decimal EstoqueFisico { get; set; }

        /// <summary>
        /// Validade is nullable, unlike the CheckIn and CheckOut DateTimes in
        /// SolicitacaoMaterialClienteResposta, so a missing date stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? Validade { get; set; }

        public string Lote { get; set; }

        public int? IdCategoria { get; set; }

        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }

        public int? IdSubCategoria { get; set; }

        [ForeignKey("IdSubCategoria")]
        public virtual SubCategoria SubCategoria { get; set; }

        public int? IdMarca { get; set; }

        [ForeignKey("IdMarca")]
        public virtual Marca Marca { get; set; }

        public int? IdFamilia { get; set; }

        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }

        public int? IdDivulgacaoProduto { get; set; }

        [ForeignKey("IdDivulgacaoProduto")]
        public virtual DivulgacaoProduto DivulgacaoProduto { get; set; }

        /// <summary>
        /// TipoProduto, TipoDivulgacaoProduto and TipoNegociacaoDivulgacaoProduto all target Valor,
        /// and their ForeignKey names are what bind each navigation to its own key.
        /// </summary>
        public int? IdTipoDivulgacaoProduto { get; set; }

        [ForeignKey("IdTipoDivulgacaoProduto")]
        public virtual Valor TipoDivulgacaoProduto { get; set; }

        public int? IdTipoNegociacaoDivulgacaoProduto { get; set; }

        [ForeignKey("IdTipoNegociacaoDivulgacaoProduto")]
        public virtual Valor TipoNegociacaoDivulgacaoProduto { get; set; }

        public int? IdPosicaoDivulgacaoProduto { get; set; }

        [ForeignKey("IdPosicaoDivulgacaoProduto")]
        public virtual PosicaoDivulgacaoProduto PosicaoDivulgacaoProduto { get; set; }

        public int? IdItem { get; set; }

        [ForeignKey("IdItem")]
        public virtual Item Item { get; set; }

        public string GUID { get; set; }

        public int? IdCriterio { get; set; }

        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }

        public string Resposta { get; set; }
    }
}
