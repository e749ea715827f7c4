/*
 * Answer to one questionnaire within a route client visit, linked by IdRotaClienteResposta and
 * IdRotaResposta. It records the criterion, the answer and action text, a grade, a Correta flag, a
 * GUID and an indicator type. It owns the item-level answers in
 * ListaRotaClienteQuestionarioItemResposta. IdCriterio and IdTipoIndicador are nullable.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Roteirizacao
{
    public class RotaClienteQuestionarioRespostaDTO : BaseDTO
    {
        [CampoApp]
        public int IdRotaClienteResposta { get; set; }
        [CampoApp]
        public int IdRotaResposta { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public Nullable<int> IdCriterio { get; set; }
        [CampoApp]
        public string Resposta { get; set; }
        [CampoApp]
        public string RespostaAcao { get; set; }
        [CampoApp]
        public decimal Nota { get; set; }
        [CampoApp]
        public bool Correta { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public Nullable<int> IdTipoIndicador { get; set; }
        [CampoApp]
        public virtual List<RotaClienteQuestionarioItemRespostaDTO> ListaRotaClienteQuestionarioItemResposta { get; set; }
    }
}
