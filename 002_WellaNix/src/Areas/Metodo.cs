using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// A service method, with its address and method type.
    /// </summary>
    public class Metodo : BaseEntidade
    {
        public string Descricao { get; set; }
        public string Endereco { get; set; }
        public string NomeMetodo { get; set; }
        public int IdTipoMetodo { get; set; }
        public string URLServico { get; set; }
    }
}
