using ZenraVel.Atributos;

namespace QualeMex.Avaliacoes
{
    public class AvaliacaoRealizadaDTO
    {
    }
}
