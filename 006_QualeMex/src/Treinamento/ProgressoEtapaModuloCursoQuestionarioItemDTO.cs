/*
 * One item of an answered questionnaire: an optional criterion, a grade and a correct flag, tied
 * to its parent by an unmarked id.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioItemDTO : BaseDTO
    {
        public int IdProgressoEtapaModuloCursoQuestionario { get; set; }
        [CampoApp]
        public int? IdCriterio { get; set; }
        [CampoApp]
        public decimal Nota { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
    }
}
