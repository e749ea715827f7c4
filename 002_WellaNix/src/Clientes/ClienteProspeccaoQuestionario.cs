using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// An answer to a question of a prospecting visit.
    /// </summary>
    public class ClienteProspeccaoQuestionario : BaseEntidade
    {
        public int IdClienteProspeccao { get; set; }
        public int IdQuestionario { get; set; }
        public int? IdCriterio { get; set; }
        public string Resposta { get; set; }
        public string RespostaAcao { get; set; }
        public bool Correta { get; set; }
    }
}
