using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A user's acceptance of the terms of use, with the device data.
    /// </summary>
    public class AceiteTermos : BaseEntidade
    {
        public int IdUsuario { get; set; }
        public string IP { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
    }
}
