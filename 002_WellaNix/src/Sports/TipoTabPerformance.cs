/*
 * Entity for a named TipoTabPerformance per Empresa, with a Descricao and an Ordem integer.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TipoTabPerformance : BaseEntidade
    {
        /// <summary>
        /// MaxLength(500) limits Nome in both the column and validation, but Nome can still be
        /// null.
        /// </summary>
        [MaxLength(500)]
        public String Nome { get; set; }

        public String Descricao { get; set; }

        public Int32 Ordem { get; set; }

        public Int32  IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
