/*
 * One step of an evaluation result: its name, answer count, Decimal adherence and total score,
 * colour, and the per-question rows beneath it.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelRetornoDetalhadoDTO : BaseDTO
    {
        #region Propriedades

        /// <summary>
        /// IdPasso is the only property here not marked CampoApp. Each step carries both this id
        /// and the display name Passo.
        /// </summary>
        public Int32 IdPasso { get; set; }
        [CampoApp]
        public String Passo { get; set; }

        [CampoApp]
        public Int32 TotalRespondido { get; set; }

        [CampoApp]
        public Decimal Aderencia { get; set; }

        [CampoApp]
        public Decimal NotaTotal { get; set; }

        [CampoApp]
        public String Cor { get; set; }

        [CampoApp]
        public List<AvaliacaoImovelRetornoDetalhadoQuestionarioDTO> ListaAvaliacaoImovelRetornoDetalhadoQuestionario { get; set; }

        #endregion
    }
}
