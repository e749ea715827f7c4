using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// The raw JSON payload received from the app, kept with its kind.
    /// </summary>
    public class JsonRetorno : BaseEntidade
    {
        public string Json { get; set; }
        public string Observacao { get; set; }
        public int IdTipoJsonRetorno { get; set; }
    }
}
