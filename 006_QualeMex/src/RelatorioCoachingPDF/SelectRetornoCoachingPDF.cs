
/*
 * One row per answered step, with a numeric Nota and an Ordem, alongside the same header fields
 * found on RetornoSelsaraPromotorPDF, whose score columns are all text.
 */
namespace QualeMex.RelatorioCoachingPDF
{
    public class SelectRetornoCoachingPDF
    {
        public string Filial { get; set; }
        public string Superior { get; set; }
        public string Subordinado { get; set; }
        public string NomeQuestionario { get; set; }
        public int IdQuestionario { get; set; }
        public int IdFormulario { get; set; }
        public int IdPasso { get; set; }
        /// <summary>
        /// The score is a decimal here, while the PDF row stores scores as strings.
        /// </summary>
        public decimal Nota { get; set; }
        public int Ordem { get; set; }
        public string Observacao { get; set; }
        public string Resposta { get; set; }
        public string DataInclusao { get; set; }
        public string AssSupervisor { get; set; }
        public string AssPromotor { get; set; }
        public string Cliente { get; set; }
    }
}
