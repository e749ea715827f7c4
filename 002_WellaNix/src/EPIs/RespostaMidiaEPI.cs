using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// RespostaMidiaEPI row; its columns are the fields that its callers and its DTO use.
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
