/*
 * Records one finished interactive quiz for a user and then grades it. Processo opens a Context
 * with a database transaction. It inserts the quiz row through QuizInterativoBusiness, stores the
 * new id in IdQuizInterativo, and has the grade calculated on that same context. It then calls the
 * inherited CalcularPontuacaoGame with the user, indicator and quiz ids. All steps report failure
 * through the shared Retorno, and a failed step stops the ones after it.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using QualeMex.QuizInterativo;
using ZenraVel.Retornos;
using System;

namespace MibeTec.Quiz
{
    public class ProcessoQuizInterativo : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdUsuario { get; set; }
        public int IdQuizInterativo { get; set; }
        private QuizInterativoDTO QuizInterativo{ get; set; }
        /// <summary>
        /// Both overrides ignore assignment. IdIndicador always returns the same fixed id, and
        /// DataReferencia returns the clock time at each read, so two reads can differ.
        /// </summary>
        public override int IdIndicador { get => 1305; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// The DTO is kept whole because the insert in Processo needs it. Only the user id is
        /// copied out, for the grade and score steps.
        /// </summary>
        public ProcessoQuizInterativo(QuizInterativoDTO quizInterativo): base()
        {
            IdUsuario = quizInterativo.IdUsuario;
            QuizInterativo = quizInterativo;
            Aderencia = 100;
        }

        /// <summary>
        /// The order is required: the insert sets IdQuizInterativo, and both the grade and the
        /// score read it. Running them first would pass 0.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                using (var transactionScope = context.Database.BeginTransaction())
                {
                    // The insert and the grade use the transaction's context. The transaction is
                    // committed only when all three steps succeed.
                    InsertQuizInterativo(context, retorno);
                    if (retorno.Sucesso == false)
                    {
                        transactionScope.Rollback();
                        return;
                    }
                    CalcularNotaQuizInterativo(context, retorno, IdUsuario);
                    if (retorno.Sucesso == false)
                    {
                        transactionScope.Rollback();
                        return;
                    }

                    // This step is not given the transaction's context. Only the ids travel with
                    // it.
                    CalcularPontuacaoGame(retorno, IdUsuario, IdIndicador, IdQuizInterativo);
                    if (retorno.Sucesso == false)
                    {
                        return;
                    }
                    transactionScope.Commit();
                }
            }

        }

        /// <summary>
        /// On failure the business message is copied into retorno and IdQuizInterativo keeps its
        /// old value. On success the new id is also put into retorno.Data for the caller.
        /// </summary>
        private void InsertQuizInterativo(Context context, Retorno retorno)
        {
            var ret = new QuizInterativoBusiness().InsertQuizInterativo(context, QuizInterativo);
           
            if (!ret.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ret.Mensagem;
                return;
            }

            IdQuizInterativo = ret.Data;
            retorno.Data = IdQuizInterativo; // the service reads the statement of this quiz

            
        }

        /// <summary>
        /// This method is virtual, so a subclass can replace the grading. The user id goes on to
        /// QuizInterativoBusiness, which uses it only to log an error.
        /// </summary>
        public virtual void CalcularNotaQuizInterativo(Context context, Retorno retorno, int idUsuario)
        {
            var ret = new QuizInterativoBusiness().InsertCalculoNotaQuizInterativo(context, IdQuizInterativo, idUsuario);
            if (!ret.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ret.Mensagem;
                return;
            }
            return;
        }

    }
}
