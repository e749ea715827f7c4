/*
 * Five Chamado states, 3200 to 3204, with two separate pending codes.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusChamado
    {
        PendenteLanrirel = 3200,
        PendenteCliente = 3201,
        EmAndamento = 3202,
        Encerrado = 3203,
        Cancelado = 3204,
    }
}
