/*
 * Five request states, coded 8400 to 8404.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusSolicitacao
    {
        Solicitado = 8400,
        Entregue = 8401,
        Processando = 8402,
        Observacoes = 8403,
        Enviado = 8404
    }
}
