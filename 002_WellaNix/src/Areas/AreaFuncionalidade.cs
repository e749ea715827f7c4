using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// AreaFuncionalidade row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AreaFuncionalidade : BaseEntidade
    {
        public int IdArea { get; set; }
        public int IdFuncionalidade { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        public string CasseIcone { get; set; }
        public string UrlFuncionalidade { get; set; }
    }
}
