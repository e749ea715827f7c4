using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// AceiteTermos row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AceiteTermos : BaseEntidade
    {
        public int IdUsuario { get; set; }
        public string IP { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
    }
}
