/*
 * Entity for a named PontoAtencao belonging to one required Empresa. The navigation is virtual so
 * EF can load it lazily when proxies are enabled.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Sports;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class PontoAtencao : BaseEntidade
    {
        public String Nome { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
