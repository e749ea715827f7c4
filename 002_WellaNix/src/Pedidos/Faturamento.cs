/*
 * Stores an interval in days, a number of times and a start date for one Empresa;
 * CondicaoPagamento can refer to it through its nullable IdFaturamento.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class Faturamento : BaseEntidade
    {       
        public int IntervaloDias { get; set; }
        public int QuantidadeVezes { get; set; }
        public DateTime DataInicioPagamento { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
