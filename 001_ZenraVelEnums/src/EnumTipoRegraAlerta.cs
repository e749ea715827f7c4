/*
 * Two alert rule kinds: 5400 for check-in/check-out, 5401 for PontoEletronico.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRegraAlerta
    {
        CheckInCheckOut = 5400,
        PontoEletronico = 5401
    }
}
