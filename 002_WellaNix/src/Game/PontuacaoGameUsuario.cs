using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Formularios;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Game
{
    /// <summary>
    /// Cadastramento das principais pontuações relacionadas a modulo game.
    /// </summary>
    public class PontuacaoGameUsuario : BaseEntidade
    {
        /// <summary>
        /// Every source reference is optional, so a row may credit points without saying where they
        /// came from.
        /// </summary>
        public Nullable<int> IdPontuacaoGame { get; set; }
        [ForeignKey("IdPontuacaoGame")]
        public virtual PontuacaoGame PontuacaoGame { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public Nullable<int> IdQuestionarioCriterio { get; set; }
        [ForeignKey("IdQuestionarioCriterio")]
        public virtual QuestionarioCriterio QuestionarioCriterio { get; set; }

        public Nullable<int> IdPasso { get; set; }
        [ForeignKey("IdPasso")]
        public virtual Passo Passo { get; set; }

        public Nullable<int> IdFormulario { get; set; }
        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public Nullable<int> IdAvaliacaoCliente { get; set; }
        [ForeignKey("IdAvaliacaoCliente")]
        public virtual AvaliacaoCliente AvaliacaoCliente { get; set; }

        /// <summary>
        /// Decimal, so fractional scores are stored exactly.
        /// </summary>
        public decimal Pontuacao { get; set; }

        /// <summary>
        /// caso tenha quantida no gamefication, preenche a data da quantidade para trazer somente esta data de referencia
        /// não leva em consideração as outras entradas
        /// </summary>
        public DateTime DataReferencia { get; set; }
    }
}
