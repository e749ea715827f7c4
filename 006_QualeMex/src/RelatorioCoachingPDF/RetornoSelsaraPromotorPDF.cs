/*
 * A flat row for a coaching report, with every value already held as text: fourteen numbered
 * question and score pairs, three follow-up question and answer pairs, a total score, notes and
 * the two signature fields. Because the columns are numbered, a report with more than fourteen
 * scored questions or three follow-up questions has no slot for the extras, and adding one means
 * adding a new pair of properties.
 */
namespace QualeMex.RelatorioCoachingPDF
{
    public class RetornoSelsaraPromotorPDF
    {
        public string Filial { get; set; }
        public string Superior { get; set; }
        public string Subordinado { get; set; }
        /// <summary>
        /// QuesN holds the question text and NotaQuesN its score. The pairs must stay aligned by
        /// number.
        /// </summary>
        public string Ques1 { get; set; }
        public string NotaQues1 { get; set; }
        public string Ques2 { get; set; }
        public string NotaQues2 { get; set; }
        public string Ques3 { get; set; }
        public string NotaQues3 { get; set; }
        public string Ques4 { get; set; }
        public string NotaQues4 { get; set; }
        public string Ques5 { get; set; }
        public string NotaQues5 { get; set; }
        public string Ques6 { get; set; }
        public string NotaQues6 { get; set; }
        public string Ques7 { get; set; }
        public string NotaQues7 { get; set; }
        public string Ques8 { get; set; }
        public string NotaQues8 { get; set; }
        public string Ques9 { get; set; }
        public string NotaQues9 { get; set; }
        public string Ques10 { get; set; }
        public string NotaQues10 { get; set; }
        public string Ques11 { get; set; }
        public string NotaQues11 { get; set; }
        public string Ques12 { get; set; }
        public string NotaQues12 { get; set; }
        public string Ques13 { get; set; }
        public string NotaQues13 { get; set; }
        public string Ques14 { get; set; }
        public string NotaQues14 { get; set; }
        /// <summary>
        /// PosQuesN pairs with ResPosQuesN, which holds an answer rather than a score.
        /// </summary>
        public string PosQues1 { get; set; }
        public string ResPosQues1 { get; set; }
        public string PosQues2 { get; set; }
        public string ResPosQues2 { get; set; }
        public string PosQues3 { get; set; }
        public string ResPosQues3 { get; set; }
        public string NotaTotal { get; set; }
        public string Observacao { get; set; }
        public string DataInclusao { get; set; }
        public string AssSupervisor { get; set; }
        public string AssPromotor { get; set; }
        public string Cliente { get; set; }


    }
}
