/*
 * Entity for one item-level answer under a RotaClienteQuestionarioResposta, at the bottom of the
 * chain RotaResposta, RotaClienteResposta, RotaClienteQuestionarioResposta, then this class. Apart
 * from the parent link, every reference is nullable, so a row fills only the links that apply to
 * it: Produto, classification, DivulgacaoProduto records, Item or Criterio. The decimal and
 * integer fields hold the numbers captured for the item, and Resposta keeps free text.
 */
using WellaNix.Base;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Produtos;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaClienteQuestionarioItemResposta : BaseEntidade
    {
        /// <summary>
        /// This is the only non-nullable key, so every item row must belong to a
        /// RotaClienteQuestionarioResposta.
        /// </summary>
        public int IdRotaClienteQuestionarioResposta { get; set; }
        [ForeignKey("IdRotaClienteQuestionarioResposta")]
        public virtual RotaClienteQuestionarioResposta RotaClienteQuestionarioResposta { get; set; }
        public int? IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }
        /// <summary>
        /// Valor serves as the target for TipoProduto, TipoDivulgacaoProduto and
        /// TipoNegociacaoDivulgacaoProduto. Only their ForeignKey names tell these links apart.
        /// </summary>
        public int? IdTipoProduto { get; set; }
        [ForeignKey("IdTipoProduto")]
        public virtual Valor TipoProduto { get; set; }
        /// <summary>
        /// ValorMinimo and ValorMaximo are independent decimals. Nothing here checks that ValorItem
        /// lies between them or that the minimum is below the maximum.
        /// </summary>
        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorItem { get; set; }
        public decimal ValorItemCompra { get; set; }
        public bool ProdutoPresente { get; set; }
        public int Quantidade { get; set; }
        public int TotalFrente { get; set; }
        public int FrenteProduto { get; set; }
        /// <summary>
        /// EstoqueFisico is a decimal while Quantidade, TotalFrente and FrenteProduto are ints.
        /// Fractional stock can be stored, but fractional counts cannot.
        /// </summary>
        public decimal EstoqueFisico { get; set; }
        /// <summary>
        /// Validade is nullable, and a null value means no Validade was recorded.
        /// </summary>
        public DateTime? Validade { get; set; }
        public string Lote { get; set; }
        /// <summary>
        /// Categoria, SubCategoria, Marca and Familia are separate nullable keys, so this class
        /// does not tie a SubCategoria to the chosen Categoria.
        /// </summary>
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
        /// <summary>
        /// IdCriterio and Resposta mirror fields of the parent RotaClienteQuestionarioResposta at
        /// item level, but the two are stored independently.
        /// </summary>
        public int? IdCriterio { get; set; }
        [ForeignKey("IdCriterio")]
        public virtual Criterio Criterio { get; set; }
        public string Resposta { get; set; }
    }
}
