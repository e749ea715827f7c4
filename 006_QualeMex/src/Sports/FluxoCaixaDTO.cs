/*
 * One cash-flow entry: its type, due date, optional payment date and payment status, and a decimal
 * amount with a preformatted text copy. It also holds an optional sale link, user, company and
 * client, a record of who changed it and why, and boleto and integration id strings.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Sports
{
    public class FluxoCaixaDTO : BaseDTO
    {
        public int IdTipoFluxoCaixa { get; set; }
        public string TipoFluxoCaixa { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// DataPagamento is nullable and DataVencimento is not, so an entry always has a due date
        /// but may have no payment date.
        /// </summary>
        public DateTime? DataPagamento { get; set; }
        public DateTime DataVencimento { get; set; }
        public int IdTipoStatusPagamento { get; set; }
        public string TipoStatusPagamento { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// ValorFormatado is set on its own; this class does not compute it from Valor.
        /// </summary>
        public string ValorFormatado { get; set; }

        public int? IdVendaSports { get; set; }

        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }

        public string Motivo { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public string UsuarioAlteracao { get; set; }

        public string Boleto { get; set; }
        public string IdIntegracao { get; set; }
    }
}
