/*
 * Eight consecutive lead origin codes, 7500 to 7507, each naming one source channel.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoOrigemLead
    {
        Facebook = 7500,
        Instagram = 7501,
        MercadoLivre = 7502,
        Site = 7503,
        Lanrirel = 7504,
        ZapImoveis = 7505,
        VivaReal = 7506,
        Telefone = 7507
    }
}
