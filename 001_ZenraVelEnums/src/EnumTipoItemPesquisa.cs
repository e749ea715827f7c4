/*
 * Five consecutive codes, 6100 to 6104, one for each kind of search item.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoItemPesquisa
    {
        Produto = 6100,
        Categoria = 6101,
        SubCategoria = 6102,
        Familia = 6103,
        Marca = 6104,
    }
}
