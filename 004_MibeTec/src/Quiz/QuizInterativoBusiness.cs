/*
 * Thin business layer over QuizInterativoRepositorio for interactive quizzes. It loads a theme and
 * a quiz statement for the app, saves a new quiz row, and triggers the grade calculation. Each
 * method wraps one repository call in try/catch and turns an exception into a Retorno with Sucesso
 * false and a message. The read methods and the grade method also log the exception with the user
 * id. The write methods run on a Context passed in by the caller, so they join the caller's
 * transaction.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using QualeMex;
using System;
using System.Dynamic;
using QualeMex.Base;
using ZenraVel.Retornos;
using WellaNix.Quiz;
using BelreVik.QuizInterativo;
using System.Globalization;
using QualeMex.QuizInterativo;

namespace MibeTec.Quiz
{
    public class QuizInterativoBusiness : BaseBusiness<BaseDTO>
    {
        
        /// <summary>
        /// Each business instance builds its own repository. ProcessoQuizInterativo creates a new
        /// business for each call.
        /// </summary>
        private readonly QuizInterativoRepositorio _quizInterativoRepositorio;

        #region CONSTRUTOR

        public QuizInterativoBusiness()
        {
            _quizInterativoRepositorio = new QuizInterativoRepositorio();
        }


        #endregion

        /// <summary>
        /// On an exception, Data stays at its default and the caller gets a fixed Portuguese
        /// message instead of the exception text.
        /// </summary>
        public Retorno<TemaDTO> SelectQuizInterativoApp(int IdEmpresa, int IdUsuario, string caminhoQuizInterativo)
        {
            var retorno = new Retorno<TemaDTO>();
            try
            {
                retorno.Data = _quizInterativoRepositorio.SelectQuizInterativoApp(IdEmpresa, IdUsuario, caminhoQuizInterativo);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o quiz!";
            }

            return retorno;
        }
        /// <summary>
        /// The repository query takes only the quiz id. IdUsuario is used only when an exception is
        /// logged.
        /// </summary>
        public Retorno<ExtratoDTO> SelectExtratoQuizInterativoApp(int IdQuizInterativo, int IdUsuario)
        {
            var retorno = new Retorno<ExtratoDTO>();
            try
            {
                retorno.Data = _quizInterativoRepositorio.SelectExtratoQuizInterativoApp(IdQuizInterativo);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o extrato do quiz!";
            }

            return retorno;
        }
        /// <summary>
        /// The repository's Retorno replaces the local one, so its Sucesso and Mensagem reach the
        /// caller as they are. The local object is filled only when an exception is thrown.
        /// </summary>
        public Retorno InsertCalculoNotaQuizInterativo(SydeRo.Context context, int IdQuizInterativo, int IdUsuario)
        {
            var retorno = new Retorno();
            try
            {
                retorno = _quizInterativoRepositorio.InsertCalculoNotaQuizInterativo(context, IdQuizInterativo);
            }
            catch (Exception ex)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o extrato do quiz!";
            }

            return retorno;
        }
        /// <summary>
        /// The exception message is returned raw and is not logged, unlike the read methods. A null
        /// result from Save is treated as a failure with a fixed message.
        /// </summary>
        public Retorno<int> InsertQuizInterativo(SydeRo.Context context, QuizInterativoDTO quizInterativo)
        {
            var retorno = new Retorno<int>();
            try
            {

                var entidade = _quizInterativoRepositorio.Save(context, InsertEntidade(quizInterativo));

                if (entidade != null)
                {
                    retorno.Data = entidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar quiz";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }
        /// <summary>
        /// Ativo is always true for a new row. If DataRealizacao arrives as a string, the pt-BR
        /// format reads it day before month. DateTime.Now is already a DateTime, so its conversion
        /// returns it unchanged.
        /// </summary>
        private WellaNix.Quiz.QuizInterativo InsertEntidade(QuizInterativoDTO quizInterativo)
        {
            var result = new WellaNix.Quiz.QuizInterativo
            {
                IdUsuario = quizInterativo.IdUsuario,
                IdFase = quizInterativo.IdFase,
                Nota = quizInterativo.Nota,
                IdJsonRetorno = quizInterativo.IdJsonRetorno,
                IdVersaoApp = quizInterativo.IdVersaoApp,
                DataRealizacao = Convert.ToDateTime(quizInterativo.DataRealizacao, new CultureInfo("pt-br").DateTimeFormat),
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat),
            };
            return result;
        }
        
    }
}
