/*
 * Integration states; 5202 is skipped, so Falha is 5203 and SemEstoque is 5204.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoStatusIntegracao
    {
        Pendente = 5200,
        Sucesso = 5201,
        Falha = 5203,
        SemEstoque = 5204,
    }
}
