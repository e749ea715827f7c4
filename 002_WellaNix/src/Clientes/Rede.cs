using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// A retail network of a company.
    /// </summary>
    public class Rede : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
    }
}
