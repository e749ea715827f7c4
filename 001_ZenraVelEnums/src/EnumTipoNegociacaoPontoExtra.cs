/*
 * Two codes, 4400 for Negociado and 4401 for Conquistado.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoNegociacaoPontoExtra
    {
        Negociado = 4400,
        Conquistado = 4401,
    }
}
