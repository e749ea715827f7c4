/*
 * Header entity that VendaProdutoSports rows point at, linking an optional Aluno to a required
 * Cliente, Empresa and CondicaoPagamento, with totals, discount, payment status, boleto text and
 * cancellation fields.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Pedidos;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class VendaSports : BaseEntidade
    {
        public int? IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdCondicaoPagamento { get; set; }

        [ForeignKey("IdCondicaoPagamento")]
        public virtual CondicaoPagamento CondicaoPagamento { get; set; }
        /// <summary>
        /// ValorTotal, ValorFinal and ValorDesconto are stored separately; the class does not
        /// derive one from the others, so 100 less 10 gives 90 only if set so.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public decimal ValorFinal { get; set; }
        public decimal ValorDesconto { get; set; }
        public string MotivoDesconto { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Boleto { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string CodigoBarrasBoleto { get; set; }
        public DateTime DataVencimento { get; set; }
        public int IdStatusPagamento { get; set; }

        [ForeignKey("IdStatusPagamento")]
        public virtual Valor StatusPagamento { get; set; }

        public string MotivoCancelamento { get; set; }

        /// <summary>
        /// Nullable, so it can stay null, while the non-nullable DataVencimento defaults to
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime? DataCancelamento { get; set; }
        public int? QtdeParcelas { get; set; }
        public int? QtdeParcelasComDesconto { get; set; }
    }
}
