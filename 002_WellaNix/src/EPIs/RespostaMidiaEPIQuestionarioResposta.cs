using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.EPIs
{
    /// <summary>
    /// RespostaMidiaEPIQuestionarioResposta row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class RespostaMidiaEPIQuestionarioResposta : BaseEntidade
    {
        public int IdRespostaMidiaEPI { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public decimal Nota { get; set; }
        public bool Correta { get; set; }
        public int? IdTipoIndicador { get; set; }
        public int? IdMaterial { get; set; }
        public string GUID { get; set; }
    }
}
