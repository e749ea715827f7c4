/*
 * Entity holding an Ajuda string for one IndicadorPerformanceCategoria. Its images are stored as
 * IndicadorPerformanceCategoriaAjudaImagem rows that point back here.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class IndicadorPerformanceCategoriaAjuda : BaseEntidade
    {
        public Int32 IdIndicadorPerformanceCategoria { get; set; }
        [ForeignKey("IdIndicadorPerformanceCategoria")]
        public virtual IndicadorPerformanceCategoria IndicadorPerformanceCategoria { get; set; }
        public String Ajuda { get; set; }
    }
}
