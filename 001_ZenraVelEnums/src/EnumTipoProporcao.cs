/*
 * Two proportion kinds: 2100 for Inteiro, 2101 for Porcentagem.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoProporcao
    {
        Inteiro = 2100,
        Porcentagem = 2101,
    }
}
