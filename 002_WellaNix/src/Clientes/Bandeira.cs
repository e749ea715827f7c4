using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// A banner (store brand) of a retail network.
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
