/*
 * Five evaluation tab kinds, coded 8300 to 8304.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoTabAvaliacaoPerformance
    {
        Performance = 8300,
        Perfil = 8301,
        Antropometrica = 8302,
        Tecnica = 8303,
        Fisica = 8304,
    }
}
