using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Bandeira row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Bandeira : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public int? IdRede { get; set; }
        public string Logo { get; set; }
    }
}
