/*
 * Three consecutive codes from 1500; InternoEConcorrente has its own code rather than combining
 * the other two.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoInternoConcorrente
    {
        Interno = 1500,
        Concorrente = 1501,
        InternoEConcorrente = 1502,
    }
}
