/*
 * Two EPI stock states: 9200 Disponivel, 9201 Recebido.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusEstoqueEPI
    {
        Disponivel = 9200,
        Recebido = 9201
    }
}
