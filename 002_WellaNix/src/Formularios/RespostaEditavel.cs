using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Formularios
{
    /// <summary>
    /// An answer option of an editable question.
    /// </summary>
    public class RespostaEditavel : BaseEntidade
    {
        public string Resposta { get; set; }
        public string Descricao { get; set; }
        public int IdQuestionarioEditavel { get; set; }
        public int Ordem { get; set; }
        public int IdStatus { get; set; }
    }
}
