using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// An answer to a question of a service record.
    /// </summary>
    public class AtendimentoDetalhe : BaseEntidade
    {
        public int IdAtendimento { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public bool Correta { get; set; }
    }
}
