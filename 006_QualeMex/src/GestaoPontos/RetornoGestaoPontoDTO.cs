/*
 * A flattened time record for return. It carries its own Id instead of deriving from BaseDTO,
 * along with company, reference string, user, optional approver, date, the four punch times,
 * worked and total hours, status as id and text, justification, total balance and absences. Times
 * and totals are strings.
 */
namespace QualeMex.GestaoPontos
{
    public class RetornoGestaoPontoDTO
    {
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public string Referencia { get; set; }
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Nullable here, while GestaoPontoDTO keeps IdAprovador as a plain int.
        /// </summary>
        public int? IdAprovador { get; set; }
        public string Aprovador { get; set; }
        public string Data { get; set; }
        public string Entrada { get; set; }
        public string InicioIntervalo { get; set; }
        public string TerminoIntervalo { get; set; }
        public string Saida { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string TotalHorasTrabalhadas { get; set; }
        public int IdStatus { get; set; }
        public string Status { get; set; }
        public string Justificativa { get; set; }
        public string TotalSaldo { get; set; }
        public int Faltas { get; set; }
        public string HorasFaltas { get; set; }
    }
}
