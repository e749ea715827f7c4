using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Client portfolio row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaCarteiraClienteCyvilia : BaseEntidade
    {
        public string CodigoCliente { get; set; }
        public string CodigoVendedor { get; set; }
        public bool Varejo { get; set; }
        public bool Industria { get; set; }
    }
}
