/*
 * Entity binding an IndicadorPerformance to a CategoriaTurma with two integers, De and Para.
 * Neither has a range rule here, and nothing requires De to be at most Para.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class IndicadorPerformanceCard : BaseEntidade
    {
        public Int32 IdIndicadorPerformance{ get; set; }
        [ForeignKey("IdIndicadorPerformance")]
        public virtual IndicadorPerformance IndicadorPerformance { get; set; }
        public Int32 IdCategoriaTurma { get; set; }
        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }
        public Int32 De { get; set; }
        public Int32 Para { get; set; }
    }
}
