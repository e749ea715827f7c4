/*
 * A sale to a student of a client: payment terms, totals, boleto data, status, cancellation
 * details and optional instalments, with the products, cash-flow entries and Asaas boletos as
 * nested lists. Dates here are DateTime values, not text.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class VendaSportsDTO : Base.BaseDTO
    {

        public int IdUsuario { get; set; }

        public int? IdAluno { get; set; }

        public string Matricula { get; set; }

        public string Aluno { get; set; }

        public int IdCliente { get; set; }

        public string Cliente { get; set; }

        public int IdEmpresa { get; set; }

        public int IdCondicaoPagamento { get; set; }

        public int IdFormaPagamento { get; set; }

        public int? IdFaturamento { get; set; }

        public string CondicaoPagamento { get; set; }

        public decimal ValorTotal { get; set; }

        public decimal ValorDesconto { get; set; }

        /// <summary>
        /// ValorTotal, ValorDesconto and ValorFinal are stored apart and none is derived from the
        /// others here, so a total of 100 with a discount of 15 shows 85 only if that value is
        /// written.
        /// </summary>
        public decimal ValorFinal { get; set; }

        public string MotivoDesconto { get; set; }

        public string Boleto { get; set; }

        public string CodigoBarrasBoleto { get; set; }

        public DateTime DataVencimento { get; set; }

        public int IdStatusPagamento { get; set; }

        public string StatusPagamento { get; set; }

        public bool Plano { get; set; }

        public string MotivoCancelamento { get; set; }

        /// <summary>
        /// Nullable, unlike DataVencimento, which holds DateTime.MinValue when unset.
        /// </summary>
        public DateTime? DataCancelamento { get; set; }

        public int? QtdeParcelas { get; set; }

        public string ResponsavelFinanceiro { get; set; }

        public int? IdadeAluno { get; set; }

        /// <summary>
        /// Lista dos produtos da venda
        /// </summary>
        public virtual List<VendaProdutoSportsDTO> ListaVendaProdutoSports { get; set; }

        /// <summary>
        /// Lista Fluxo de Caixa
        /// </summary>
        public virtual List<FluxoCaixaDTO> ListaFluxoCaixa { get; set; }

        public virtual List<QualeMex.IntegracaoSports.Asaas.BoletoAsaasDTO> ListaBoletoSports { get; set; }
    }
}
