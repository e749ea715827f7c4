/*
 * Holds one questionnaire answer from a property evaluation. It is linked to the evaluation
 * directly and to a client entry through a nullable id, with optional criterion and indicator ids.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelClienteQuestionarioDTO : BaseDTO
    {

        public Int32? IdAvaliacaoImovelCliente { get; set; }

        public Int32 IdAvaliacaoImovel { get; set; }

        public Int32 IdQuestionario { get; set; }

        public Int32? IdCriterio { get; set; }

        public String Resposta { get; set; }

        public String RespostaAcao { get; set; }

        public Boolean Correta { get; set; }

        public String GUID { get; set; }

        public Int32? IdTipoIndicador { get; set; }

        /// <summary>
        /// The fill date is a string. No property in this class is marked CampoApp.
        /// </summary>
        public String DataPreenchimento { get; set; }
    }
}
