using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// Places a feature in an area, with the icon and URL the menu shows.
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
