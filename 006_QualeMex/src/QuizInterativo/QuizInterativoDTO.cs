/*
 * One completed quiz attempt: the user, phase, grade, completion time, IdJsonRetorno and
 * IdVersaoApp, and the per-question answers given.
 */
using QualeMex.Base;
using System;
using System.Collections.Generic;

namespace QualeMex.QuizInterativo
{
    public class QuizInterativoDTO : BaseDTO
    {
        public int IdUsuario { get; set; }

        public int IdFase { get; set; }

        public decimal Nota { get; set; }

        public DateTime DataRealizacao { get; set; }

        public int IdJsonRetorno { get; set; }

        public int IdVersaoApp { get; set; }

        public virtual List<QuizInterativoRespostaDTO> ListaQuizInterativoResposta { get; set; }
    }
}
