/*
 * Absence kinds numbered 19 through 36 without gaps, so 0 and 1 to 18 name no member.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoUsuarioAfastamentoquadaRia
    {
        Abono = 19,
        AtestadoMedico = 20,
        BancoDeHoras = 21,
        Ferias = 22,
        INSS = 23,
        LicencaMaternidade = 24,
        LicencaPaternidade = 25,
        CertidaoObito = 26,
        Folga = 27,
        Falta = 28,
        LicencaCasamento = 29,
        AtestadoHoras = 30,
        AtestadoAcompanhante = 31,
        EmTreinamento = 32,
        ProblemasComCelular = 33,
        Afastamento = 34,
        Feriado = 35,
        /// <summary>
        /// Justificado is last at 36 with no trailing comma; a new kind would follow it.
        /// </summary>
        Justificado = 36
    }
}
