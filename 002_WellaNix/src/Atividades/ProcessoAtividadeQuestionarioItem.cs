/*
 * Entity for an item-level answer under one process activity answer, reached through
 * IdProcessoAtividadeQuestionario. It tags the answer with optional product, catalogue and display
 * classifications and a minimum and maximum value.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Formularios;

namespace WellaNix.Atividades
{
    /// <summary>
    /// An item answer under a process activity question.
    /// </summary>
    public class ProcessoAtividadeQuestionarioItem : BaseEntidade
    {
        public int IdProcessoAtividadeQuestionario { get; set; }
        public int? IdProduto { get; set; }
        public int? IdTipoProduto { get; set; }
        /// <summary>
        /// Both bounds are non-nullable decimals that read 0 when not set; this class holds them as
        /// given.
        /// </summary>
        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        /// <summary>
        /// Every classification id from here on is nullable, so an item can carry any subset of
        /// them.
        /// </summary>
        public int? IdCategoria { get; set; }
        public int? IdSubCategoria { get; set; }
        public int? IdMarca { get; set; }
        public int? IdFamilia { get; set; }
        public int? IdDivulgacaoProduto { get; set; }
        public int? IdTipoDivulgacaoProduto { get; set; }
        public int? IdTipoNegociacaoDivulgacaoProduto { get; set; }
        public int? IdPosicaoDivulgacaoProduto { get; set; }
        public int? IdItem { get; set; }
        /// <summary>
        /// The Item navigation is loaded through the optional IdItem, so it stays null when IdItem
        /// is null.
        /// </summary>
        [ForeignKey("IdItem")]
        public virtual Item Item { get; set; }
        public string GUID { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
    }
}
