/*
 * Describes a questionnaire of a form with its type, step, order, required flag and indicator,
 * plus the criteria linked to it, every property marked CampoApp. The step appears both as IdPasso
 * and as Passo text, and this type does not keep the two in step.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class QuestionarioDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int IdTipoQuestionario { get; set; }

        [CampoApp]
        public int? IdTipoInternoConcorrente { get; set; }

        [CampoApp]
        public int? IdTipoAvaliacaoQuestionario { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public int IdPasso { get; set; }

        [CampoApp]
        public string Passo { get; set; }

        [CampoApp]
        public bool Obrigatorio { get; set; }

        [CampoApp]
        public int? IdTipoIndicador { get; set; }

        #endregion



        #region Listas

        /// <summary>
        /// Null until assigned, since no initializer creates an empty list.
        /// </summary>
        [CampoApp]
        public List<QuestionarioCriterioDTO> ListaQuestionarioCriterio { get; set; }

        #endregion
    }
}
