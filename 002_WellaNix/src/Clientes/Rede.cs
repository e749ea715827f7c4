using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// Rede row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Rede : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
    }
}
