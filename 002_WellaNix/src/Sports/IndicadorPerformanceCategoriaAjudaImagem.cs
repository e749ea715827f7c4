/*
 * Entity adding one Imagem string and a GUID string to an IndicadorPerformanceCategoriaAjuda. It
 * is the last level of the chain that runs from IndicadorPerformance through
 * IndicadorPerformanceCategoria.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class IndicadorPerformanceCategoriaAjudaImagem : BaseEntidade
    {
        public Int32 IdIndicadorPerformanceCategoriaAjuda { get; set; }
        [ForeignKey("IdIndicadorPerformanceCategoriaAjuda")]
        public virtual IndicadorPerformanceCategoriaAjuda IndicadorPerformanceCategoriaAjuda { get; set; }
        public String GUID { get; set; }
        public String Imagem { get; set; }
    }
}
