/*
 * Summary returned for an evaluation: description, chart type, number of answers, colour, mood
 * type and message. Per-step breakdowns sit in ListaAvaliacaoImovelRetornoDetalhado.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelRetornoDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public Int32 IdAvaliacaoImovel { get; set; }

        [CampoApp]
        public String Descricao { get; set; }

        [CampoApp]
        public Int32 IdTipoGrafico { get; set; }

        [CampoApp]
        public Int32 TotalRespondido { get; set; }

        [CampoApp]
        public String Cor { get; set; }

        [CampoApp]
        public Int32 IdTipoHumor { get; set; }

        [CampoApp]
        public String Mensagem { get; set; }

        /// <summary>
        /// Not virtual, and null until a caller assigns a list.
        /// </summary>
        [CampoApp]
        public List<AvaliacaoImovelRetornoDetalhadoDTO> ListaAvaliacaoImovelRetornoDetalhado { get; set; }

        #endregion
    }
}
