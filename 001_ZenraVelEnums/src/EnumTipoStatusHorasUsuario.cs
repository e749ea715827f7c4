/*
 * Five states for user hours, coded 6500 to 6504.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusHorasUsuario
    {
        Disponivel = 6500,
        Equipe = 6501,
        Ocupado = 6502,
        Finalizado = 6503,
        Solicitado = 6504
    }
}
