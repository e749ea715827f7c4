/*
 * Seven Sintetico report kinds numbered 1 to 7, separate from EnumTipoRelatorio's codes.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRelatorioSintetico
    {
        Preco = 1,
        Ruptura = 2,
        Estoque = 3,
        MPDV = 4,
        Efetividade = 5,
        CheckIn = 6,
        Coaching = 7,
    }
}
