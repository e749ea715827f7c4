using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// AvaliacaoFacilitiesQuestionarioItem row; its columns are the fields that its callers and its DTO use.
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
