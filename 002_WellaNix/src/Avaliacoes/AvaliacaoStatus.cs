using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// AvaliacaoStatus row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class AvaliacaoStatus : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int? IdAvaliado { get; set; }
        public int? IdAvaliador { get; set; }
        public int IdTipoStatusAvaliacao { get; set; }
        public string DescricaoEmail { get; set; }
        public string DataAvaliacao { get; set; }
    }
}
