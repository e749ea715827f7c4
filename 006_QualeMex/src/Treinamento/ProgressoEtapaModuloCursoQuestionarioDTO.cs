/*
 * One answered questionnaire within a step progress record: an optional criterion, a grade, a
 * correct flag, a fill date and a GUID, with its items nested below.
 */
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioDTO : BaseDTO
    {
        /// <summary>
        /// The parent id lacks CampoApp, as does the item list.
        /// </summary>
        public int IdProgressoEtapaModuloCurso { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public int? IdCriterio { get; set; }
        [CampoApp]
        public decimal Nota { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
        [CampoApp]
        public string DataPreenchimento { get; set; }
        [CampoApp]
        public string GUID { get; set; }

        public List<ProgressoEtapaModuloCursoQuestionarioItemDTO> ListaProgressoEtapaModuloCursoQuestionarioItem { get; set; }
    }
}
