using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A file of a company's library.
    /// </summary>
    public class EmpresaBiblioteca : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Arquivo { get; set; }
    }
}
