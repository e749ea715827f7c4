/*
 * Holds one questionnaire answer given during a process activity: the answer and action text, a
 * Decimal Nota and a correctness flag. Item-level detail sits in
 * ListaProcessoAtividadeQuestionarioItem.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Atividades
{
    public class ProcessoAtividadeQuestionarioDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdProcesso { get; set; }

        [CampoApp]
        public Int32 IdProcessoAtividade { get; set; }

        [CampoApp]
        public String NomeQuestionario { get; set; }

        [CampoApp]
        public Int32 IdQuestionario { get; set; }

        /// <summary>
        /// Nullable, so an answer without a chosen criterion stays null instead of 0.
        /// IdTipoIndicador works the same way.
        /// </summary>
        [CampoApp]
        public Int32? IdCriterio { get; set; }

        [CampoApp]
        public String Resposta { get; set; }

        [CampoApp]
        public String RespostaAcao { get; set; }

        [CampoApp]
        public Decimal Nota { get; set; }

        /// <summary>
        /// Correta is the only property in this class not marked CampoApp.
        /// </summary>
        public bool Correta { get; set; }

        [CampoApp]
        public String GUID { get; set; }

        [CampoApp]
        public Int32? IdTipoIndicador { get; set; }

        [CampoApp]
        public virtual List<ProcessoAtividadeQuestionarioItemDTO> ListaProcessoAtividadeQuestionarioItem { get; set; }
    }
}
