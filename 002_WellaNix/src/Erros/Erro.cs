using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Erros
{
    /// <summary>
    /// An error logged with its message and stack trace.
    /// </summary>
    public class Erro : BaseEntidade
    {
        public string Rastro { get; set; }
        public string Mensagem { get; set; }
        public int? IdUsuario { get; set; }
    }
}
