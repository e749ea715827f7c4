/*
 * Entity for a TipoTabMidia per Empresa, with an Ordem integer, in the WellaNix.Treinamento
 * namespace.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class TipoTabMidia : BaseEntidade
    {
        /// <summary>
        /// Required makes Nome a non-null column and fails validation on null or empty strings.
        /// </summary>
        [Required]
        public String Nome { get; set; }

        public Int32 Ordem { get; set; }

        public Int32  IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
