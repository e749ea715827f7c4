using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A student's or guardian's acceptance of the terms of use, with the device data.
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
