using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// The status of an evaluation for the person evaluated.
    /// </summary>
    public class AvaliacaoStatus : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int? IdAvaliado { get; set; }
        public int? IdAvaliador { get; set; }
        public int IdTipoStatusAvaliacao { get; set; }
        public string DescricaoEmail { get; set; }
        public DateTime? DataAvaliacao { get; set; }
    }
}
