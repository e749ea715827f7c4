/*
 * Describes one evaluation tab: the status id it stands for, its name and its colour.
 */
using ZenraVel.Atributos;

namespace QualeMex.Avaliacoes
{
    public class TabsAvaliacaoDTO
    {
        [CampoApp]
        public int IdStatusAvaliacao { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Cor { get; set; }
    }
}
