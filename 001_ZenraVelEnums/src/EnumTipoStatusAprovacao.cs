/*
 * Three approval states coded 6400 to 6402, with Pendente first.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusAprovacao
    {
        Pendente = 6400,
        Reprovado = 6401,
        Aprovado = 6402,
    }
}
