/*
 * Payment states; the last three leave the 8500 range and use codes 100002 to 100004.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusPagamento
    {
        Pago = 8500,
        Vencido = 8501,
        Cancelado = 8502,
        AguardandoPagamento = 8503,
        AguardandoEmissaoBoleto = 100002,
        PagamentoEmDia = 100003,
        PagamentoAtrasado = 100004
    }
}
