/*
 * Entity for a named CategoriaTurma per Empresa, with a DuracaoAula integer. Exercicio,
 * AgendaSports, TreinoCategoria and both IndicadorPerformance mappings reference it.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class CategoriaTurma : BaseEntidade
    {
        public String Nome { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        
        public Int32 DuracaoAula { get; set; }
        
    }
}
