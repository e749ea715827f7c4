/*
 * Splits an extrato into a per-client header with three credit amounts and a list of
 * ExtratoFinanceiroDetalheDTO lines; SelectExtratoFinanceiroDTO carries the same nine fields in
 * one flat object.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;
using System;

namespace QualeMex.Pedidos
{
    public class ExtratoFinanceiroDTO: BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public decimal CreditoAprovado { get; set; }

        [CampoApp]
        public decimal CreditoUtilizado { get; set; }

        /// <summary>
        /// Stored as its own value; nothing here computes it from CreditoAprovado and
        /// CreditoUtilizado.
        /// </summary>
        [CampoApp]
        public decimal CreditoDisponivel { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        [CampoApp]
        public List<ExtratoFinanceiroDetalheDTO> ListaExtratoFinanceiroDetalhe { get; set; }
        #endregion
    }

    public class ExtratoFinanceiroDetalheDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public string FormaPagamento { get; set; }

        [CampoApp]
        public string NumeroPedido { get; set; }

        /// <summary>
        /// A DateTime left unset holds DateTime.MinValue.
        /// </summary>
        [CampoApp]
        public DateTime DataVencimento { get; set; }

        [CampoApp]
        public string Status { get; set; }

        [CampoApp]
        public decimal Valor { get; set; }

        #endregion
    }
}
