/*
 * One answer inside a media EPI response: the question id, optional criterion, indicator type and
 * material ids, answer and action text, a decimal score, a correctness flag and its own GUID.
 */
using QualeMex.Base;

namespace QualeMex.EPIs
{
    public class RespostaMidiaEPIQuestionarioRespostaDTO : BaseDTO
    {
        /// <summary>
        /// Carries the id of the RespostaMidiaEPIDTO whose list holds this item.
        /// </summary>
        public int IdRespostaMidiaEPI { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
        public int? IdMaterial { get; set; }
        public string GUID { get; set; }
    }
}
