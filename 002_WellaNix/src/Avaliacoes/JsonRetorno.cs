using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// JsonRetorno row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class JsonRetorno : BaseEntidade
    {
        public string Json { get; set; }
        public string Observacao { get; set; }
        public int IdTipoJsonRetorno { get; set; }
    }
}
