/*
 * Entity for a named CategoriaAluno owned by a required Empresa. Nome has no length or required
 * rule here.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class CategoriaAluno : BaseEntidade
    {
        public String Nome { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
