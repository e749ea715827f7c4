using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// A user's answer to the media of a protective equipment item.
    /// </summary>
    public class RespostaMidiaEPI : BaseEntidade
    {
        public int? IdMidia { get; set; }
        public int IdUsuario { get; set; }
        public string GUID { get; set; }
        public int IdEmpresa { get; set; }
        public int IdEstoqueEPI { get; set; }
    }
}
