/*
 * A timesheet row for one user and day that also carries totals adjusted by abono. It holds
 * company and employee identity fields, the reference month and year, the four punch times,
 * morning and afternoon periods, worked hours and balance for the day and the month, absences,
 * status, justification and leave type. Apart from the two ids and Faltas, every value is a
 * string, so times and totals arrive already formatted and nothing is computed here.
 */
namespace QualeMex.GestaoPontos
{
    public class GestaoPontoEspelhoPontoAbonoDTO
    {
        public int IdEmpresa { get; set; }
        public int IdUsuario { get; set; }
        /// <summary>
        /// Month and year are strings here, unlike the integer pair on DocumentoAssinaturaDTO.
        /// </summary>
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
        /// Faltas is a count stored as an int, while HorasFaltas keeps the missing time as text.
        /// </summary>
        public int Faltas { get; set; }
        public string HorasFaltas { get; set; }
        public string Status { get; set; }
        public string Justificativa { get; set; }
        public string TipoAfastamento { get; set; }
        /// <summary>
        /// Each of these four Abono members mirrors the unsuffixed field with the same stem above.
        /// </summary>
        public string HorasTrabalhadasAbono { get; set; }
        public string HorasTrabalhadasMesAbono { get; set; }
        public string SaldoAbono { get; set; }
        public string SaldoMesAbono { get; set; }
    }
}
