using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// AceiteTermosSports row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AceiteTermosSports : BaseEntidade
    {
        public int? IdAluno { get; set; }
        public int? IdResponsavel { get; set; }
        public string IP { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
    }
}
