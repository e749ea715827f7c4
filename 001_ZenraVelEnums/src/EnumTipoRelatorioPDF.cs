/*
 * Four PDF report kinds numbered 1 to 4, including two EspelhoPontoEletronico versions.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoRelatorioPDF
    {
        EspelhoPontoEletronico = 1,
        EspelhoPontoEletronicoV3 = 2,
        Treinamento = 3,
        CheckListDeVisita = 4
    }
}
