using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// An embedded app a feature opens, by package name and URL.
    /// </summary>
    public class AplicativoEmbarcado : BaseEntidade
    {
        public string NomePacote { get; set; }
        public string Url { get; set; }
        public int IdFuncionalidade { get; set; }
        public string Icone { get; set; }
    }
}
