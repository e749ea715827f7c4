/*
 * Records one attempt at a quiz phase by a user, with a decimal score and the time it was taken.
 * The user, phase, stored JSON return and app version are each referenced through a required
 * integer foreign key.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Quiz
{
    public class QuizInterativo : BaseEntidade
    {
        #region Usuario
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion Usuario

        #region Fase
        public int IdFase { get; set; }
        [ForeignKey("IdFase")]
        public virtual WellaNix.Quiz.Fase Fase { get; set; }
        #endregion Fase

        #region Nota
        /// <summary>
        /// A decimal score, while the per-answer points are kept in QuizInterativoResposta rows
        /// that point back here.
        /// </summary>
        public decimal Nota { get; set; }
        #endregion Nota

        #region DataRealizacao
        public DateTime DataRealizacao { get; set; }
        #endregion DataRealizacao

        #region JsonRetorno
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual WellaNix.Avaliacoes.JsonRetorno JsonRetorno { get; set; }
        #endregion JsonRetorno

        #region VersaoApp        
        /// <summary>
        /// The app version is a foreign key here, while RotaResposta stores its version as plain
        /// text.
        /// </summary>
        public int IdVersaoApp { get; set; }
        [ForeignKey("IdVersaoApp")]
        public virtual WellaNix.Versao.VersaoApp VersaoApp { get; set; }
        #endregion VersaoApp        
    }
}
