using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Areas
{
    /// <summary>
    /// Metodo row; its columns are the fields that its callers and its DTO use.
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
