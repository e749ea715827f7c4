/*
 * Four level codes, 7100 to 7103, numbered from Ouro to Aluminio.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoNivelGame
    {
        Ouro = 7100,
        Prata = 7101,
        Bronze = 7102,
        Aluminio = 7103
    }
}
