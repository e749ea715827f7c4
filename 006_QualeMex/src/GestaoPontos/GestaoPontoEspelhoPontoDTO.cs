/*
 * A timesheet row for one user and day: company and employee identity, the reference month and
 * year, the four punch times, morning and afternoon periods, worked hours and balance for the day
 * and the month, absences, status, justification and leave type. It has the same members as
 * GestaoPontoEspelhoPontoAbonoDTO without the four Abono totals. The two classes share no base
 * type, so a change to one is not carried over to the other.
 */
namespace QualeMex.GestaoPontos
{
    public class GestaoPontoEspelhoPontoDTO
    {
        public int IdEmpresa { get; set; }
        public int IdUsuario { get; set; }
        public string MesReferencia { get; set; }
        public string AnoReferencia { get; set; }
        public string Empresa { get; set; }
        public string CNPJ { get; set; }
        public string Codigo { get; set; }
        public string CPF { get; set; }
        public string PIS { get; set; }
        public string DataAdmissao { get; set; }
        public string Cargo { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Data and the punch times are strings, so any date or time parsing happens outside this
        /// type.
        /// </summary>
        public string Data { get; set; }
        public string Entrada { get; set; }
        public string InicioIntervalo { get; set; }
        public string TerminoIntervalo { get; set; }
        public string Saida { get; set; }
        public string PeriodoManha { get; set; }
        public string PeriodoTarde { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string HorasTrabalhadasMes { get; set; }
        public string Saldo { get; set; }
        public string SaldoMes { get; set; }
        /// <summary>
        /// The only count held as an int; the other totals are formatted strings.
        /// </summary>
        public int Faltas { get; set; }
        public string HorasFaltas { get; set; }
        public string Status { get; set; }
        public string Justificativa { get; set; }
        public string TipoAfastamento { get; set; }
    }
}
