using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A sales channel of a company.
    /// </summary>
    public class Canal : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
    }
}
