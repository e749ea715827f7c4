using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// Agenda row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Agenda : BaseEntidade
    {
        public string TipoFuncionalidade { get; set; }
        public DateTime DataReferencia { get; set; }
        public int? IdUsuario { get; set; }
        public int IdTipoFuncionalidade { get; set; }
    }
}
