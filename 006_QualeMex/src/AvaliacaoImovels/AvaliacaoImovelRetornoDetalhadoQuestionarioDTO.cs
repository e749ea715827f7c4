/*
 * One question row inside a result step: its title, answer count, colour, a Texto flag and the
 * answer string.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelRetornoDetalhadoQuestionarioDTO : BaseDTO
    {
        #region Propriedades

        /// <summary>
        /// IdQuestionario is the only property in this class without CampoApp.
        /// </summary>
        public int IdQuestionario { get; set; }
        [CampoApp]
        public String Questionario { get; set; }

        [CampoApp]
        public Int32 TotalRespondido { get; set; }

        [CampoApp]
        public String Cor { get; set; }

        [CampoApp]
        public Boolean Texto { get; set; }

        [CampoApp]
        public string Resposta { get; set; }

        #endregion

    }
}
