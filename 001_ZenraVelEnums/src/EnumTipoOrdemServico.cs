/*
 * Four consecutive service-order outcome codes, 3900 to 3903.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoOrdemServico
    {
        Concluida = 3900,
        Pendente = 3901,
        NaoEncontrado = 3902,
        PedidoErrado = 3903,
    }
}
