using ZenraVel.Atributos;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Row of SelectPesquisaOnlineApp; no caller reads a column of it.
    /// </summary>
    public class PesquisaOnlineAppDTO
    {
    }
}
