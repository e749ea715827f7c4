/*
 * One answer of a facilities questionnaire evaluation: parent id, optional item and criterion ids,
 * GUID and the answer text.
 */
namespace QualeMex.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioItemDTO : QualeMex.Base.BaseDTO
    {
        public int IdAvaliacaoFacilitiesQuestionario { get; set; }
        public int? IdItem { get; set; }
        public string GUID { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }

    }
}
