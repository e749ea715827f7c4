/*
 * Three hierarchy kinds for the sales panel, coded 10500 to 10502.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoPainelVenda
    {
        HierarquiaVendedor = 10500,
        HierarquiaCliente = 10501,
        HierarquiaProduto = 10502
    }
}
