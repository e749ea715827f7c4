/*
 * Entity storing one Decimal Valor for an IndicadorPerformance within an
 * AvaliacaoPerformanceAluno. An evaluated Aluno can have several such rows, and nothing here
 * blocks two rows for the same indicator.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AvaliacaoPerformanceAlunoIndicador : BaseEntidade
    {
        public Int32 IdAvaliacaoPerformanceAluno { get; set; }
        [ForeignKey("IdAvaliacaoPerformanceAluno")]
        public virtual AvaliacaoPerformanceAluno AvaliacaoPerformanceAluno { get; set; }
        public Int32 IdIndicadorPerformance { get; set; }
        [ForeignKey("IdIndicadorPerformance")]
        public virtual IndicadorPerformance IndicadorPerformance { get; set; }
        public Decimal Valor { get; set; }
        public String GUID { get; set; }
    }
}
