/*
 * Records an evaluation's status: its id, a status type, email text and a date kept as a string.
 * The evaluated and evaluator ids are nullable, so they stay null when absent.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoStatusDTO : BaseDTO
    {
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public int? IdAvaliado { get; set; }
        [CampoApp]
        public int? IdAvaliador { get; set; }
        [CampoApp]
        public int IdTipoStatusAvaliacao { get; set; }
        [CampoApp]
        public String DescricaoEmail { get; set; }
        [CampoApp]
        public String DataAvaliacao { get; set; }
    }
}
