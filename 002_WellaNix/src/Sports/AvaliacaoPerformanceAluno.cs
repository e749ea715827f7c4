/*
 * Entity attaching one Aluno to an AvaliacaoPerformance, with a GUID string. Its values are stored
 * in AvaliacaoPerformanceAlunoIndicador rows that point to it through IdAvaliacaoPerformanceAluno.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class AvaliacaoPerformanceAluno : BaseEntidade
    {
        public Int32 IdAvaliacaoPerformance { get; set; }
        [ForeignKey("IdAvaliacaoPerformance")]
        public virtual AvaliacaoPerformance AvaliacaoPerformance { get; set; }
        public Int32 IdAluno { get; set; }
        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
        public String GUID { get; set; }
    }
}
