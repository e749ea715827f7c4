/*
 * Item-level answer inside a route client questionnaire answer, tied to its parent by
 * IdRotaClienteQuestionarioResposta. It holds a price range and values, presence, quantity, the
 * front counts (TotalFrente and FrenteProduto), stock, validity and lot. It also holds optional
 * product, classification and promotion ids.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Roteirizacao
{
    public class RotaClienteQuestionarioItemRespostaDTO : BaseDTO
    {
        public int IdRotaClienteQuestionarioResposta { get; set; }
        public Nullable<int> IdProduto { get; set; }
        public Nullable<int> IdTipoProduto { get; set; }

        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorItem { get; set; }
        public decimal ValorItemCompra { get; set; }
        public bool ProdutoPresente { get; set; }
        public int Quantidade { get; set; }
        public int TotalFrente { get; set; }
        public int FrenteProduto { get; set; }
        public decimal EstoqueFisico { get; set; }

        public Nullable<DateTime> Validade { get; set; }
        public string Lote { get; set; }

        /// <summary>
        /// Every classification id is nullable, so an item can be recorded without any product
        /// hierarchy.
        /// </summary>
        public Nullable<int> IdCategoria { get; set; }
        public Nullable<int> IdSubCategoria { get; set; }
        public Nullable<int> IdMarca { get; set; }
        public Nullable<int> IdFamilia { get; set; }

        public Nullable<int> IdDivulgacaoProduto { get; set; }
        public Nullable<int> IdTipoDivulgacaoProduto { get; set; }

        public Nullable<int> IdTipoNegociacaoDivulgacaoProduto { get; set; }
        public Nullable<int> IdPosicaoDivulgacaoProduto { get; set; }

        /// <summary>
        /// IdItem, GUID, IdCriterio and Resposta repeat fields that
        /// RotaClienteQuestionarioRespostaDTO also has.
        /// </summary>
        public Nullable<int> IdItem { get; set; }
        public string GUID { get; set; }
        public Nullable<int> IdCriterio { get; set; }
        public string Resposta { get; set; }
    }
}
