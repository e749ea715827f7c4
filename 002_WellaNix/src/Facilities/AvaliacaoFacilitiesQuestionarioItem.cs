using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// An item answer under a facilities evaluation question.
    /// </summary>
    public class AvaliacaoFacilitiesQuestionarioItem : BaseEntidade
    {
        public int IdAvaliacaoFacilitiesQuestionario { get; set; }
        public int? IdItem { get; set; }
        public string GUID { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
    }
}
