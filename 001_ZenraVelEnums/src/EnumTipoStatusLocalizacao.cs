/*
 * Four location states, 2000 to 2003; three of them are Protocolo states.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusLocalizacao
    {
        Aderente = 2000,
        ProtocoloAprovado = 2001,
        ProtocoloPendente = 2002,
        ProtocoloReprovado = 2003,
    }
}
