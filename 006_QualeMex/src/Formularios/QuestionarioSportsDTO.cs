/*
 * A reduced questionnaire with only name, order and required flag, plus its sports criteria list.
 * Every property, the list included, is marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class QuestionarioSportsDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        [CampoApp]
        public bool Obrigatorio { get; set; }

        #endregion

        [CampoApp]
        public List<QuestionarioCriterioSportsDTO> ListaCriterio { get; set; }
    }
}
