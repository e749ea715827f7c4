using ZenraVel.Atributos;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Body of the app's online survey post; the operation does not read it.
    /// </summary>
    public class PesquisaOnlineDTO
    {
    }
}
