using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Erros
{
    /// <summary>
    /// Erro row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class Erro : BaseEntidade
    {
        public string Rastro { get; set; }
        public string Mensagem { get; set; }
        public int? IdUsuario { get; set; }
    }
}
