using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class RetornoPlanoAcaoDTO
    {
    }
}
