/*
 * Nine indicator kinds numbered 1 to 9; zero, the enum's default value, names no member.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoIndicadorPainelEquipe
    {
        Bateria = 1,
        Sincronismo = 2,
        Ponto = 3,
        CheckIn = 4,
        VisitasRealizadas = 5,
        VisitasAgendadas = 6,
        VisitasJustificadas = 7,
        VisitasCanceladas = 8,
        PorcentagemRealizado = 9,
    }
}
