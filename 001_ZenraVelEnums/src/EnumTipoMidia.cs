/*
 * Nine consecutive media kinds coded 2700 to 2708; explicit codes keep stored values fixed if
 * members are reordered.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoMidia
    {
        Catalogo = 2700,
        Tutorial = 2701,
        Quiz = 2702,
        Biblioteca = 2703,
        MaterialTreinamento = 2704,
        MaterialApoio = 2705,
        Videos = 2706,
        Noticia = 2707,
        EPI = 2708,
    }
}
