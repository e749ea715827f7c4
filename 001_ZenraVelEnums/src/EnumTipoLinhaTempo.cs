/*
 * Six consecutive codes, 2600 to 2605, for the kinds of LinhaTempo entry.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoLinhaTempo
    {
        Coaching = 2600,
        Pesquisa = 2601,
        LocalizacaoUsuario = 2602,
        CheckIn = 2603,
        CheckOut = 2604,
        Hunter = 2605
    }
}
