/*
 * Entity setting up an IndicadorPerformance for one CategoriaTurma with a Publico flag and Decimal
 * ValorMinimo, ValorDefault and MultiplicadorPontos. No rule here keeps ValorDefault at or above
 * ValorMinimo. IndicadorPerformanceCategoriaAjuda rows attach to this entity.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class IndicadorPerformanceCategoria : BaseEntidade
    {
        public Int32 IdIndicadorPerformance { get; set; }
        [ForeignKey("IdIndicadorPerformance")]
        public virtual IndicadorPerformance IndicadorPerformance { get; set; }
        public Int32 IdCategoriaTurma { get; set; }
        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }
        public Boolean Publico { get; set; }
        public Decimal ValorMinimo { get; set; }
        public Decimal ValorDefault { get; set; }
        public Decimal MultiplicadorPontos { get; set; }
    }
}
