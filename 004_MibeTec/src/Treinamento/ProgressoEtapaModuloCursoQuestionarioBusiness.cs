/*
 * Stores the questionnaire answers of a progress record and reports whether any already exist for
 * a given progress id. InsertProgressoEtapaModuloCursoQuestionario maps the DTO through
 * InsertEntidade and saves it with the caller's context, returning the new id.
 * ExisteProgressoEtapaModuloCursoQuestionario asks the repository and wraps its boolean. Both
 * methods wrap their outcome in a Retorno and turn exceptions into fixed messages.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Treinamento;
using ZenraVel.Retornos;
using BelreVik.Treinamento;
using System;
using System.Globalization;

namespace MibeTec.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioBusiness : BaseBusiness<ProgressoEtapaModuloCursoQuestionarioDTO>
    {
        private readonly ProgressoEtapaModuloCursoQuestionarioRepositorio _progressoEtapaModuloCursoQuestionario;

        public ProgressoEtapaModuloCursoQuestionarioBusiness()
        {
            _progressoEtapaModuloCursoQuestionario = new ProgressoEtapaModuloCursoQuestionarioRepositorio();
        }

        #region Insert

        /// <summary>
        /// Always inserts. Unlike the progress row there is no GUID lookup, so the caller must not
        /// call it twice for the same answers. Data holds the new id.
        /// </summary>
        public Retorno<int> InsertProgressoEtapaModuloCursoQuestionario(Context context, ProgressoEtapaModuloCursoQuestionarioDTO avaliacaoQuestionario)
        {
            var ret = new Retorno<int>();

            try
            {                                
                // Uses the caller's context, so the row commits or rolls back together with the
                // parent progress row.
                var progressoEtapaModuloCursoQuestionario = _progressoEtapaModuloCursoQuestionario.Save(context, InsertEntidade(avaliacaoQuestionario));

                // A null result from Save gets the same failure message as an exception.
                if (progressoEtapaModuloCursoQuestionario != null)
                {
                    ret.Data = progressoEtapaModuloCursoQuestionario.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
                }              
            }
            catch (Exception)
            {
                // Any exception gives the fixed message, and its detail is dropped.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o progresso do curso";
            }
            return ret;
        }

        /// <summary>
        /// Takes only the progress id, not a context, and wraps the repository's yes-or-no answer
        /// in Data.
        /// </summary>
        public Retorno<bool> ExisteProgressoEtapaModuloCursoQuestionario(int IdProgressoEtapaModuloCurso)
        {
            var ret = new Retorno<bool>();

            try
            {
                ret.Data = _progressoEtapaModuloCursoQuestionario.ExisteProgressoEtapaModuloCursoQuestionario(IdProgressoEtapaModuloCurso);
                // Sucesso is set to true explicitly on success. The Mensagem texts are fixed, and
                // the caller in this document reads only Data.
                ret.Sucesso = true;
                ret.Mensagem = "Agenda duplicada com sucesso!";
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao duplicar a agenda!";
            }
            return ret;
        }

        #endregion Insert
 
        #region "Entidade"

        public ProgressoEtapaModuloCursoQuestionario InsertEntidade(ProgressoEtapaModuloCursoQuestionarioDTO ProgressoEtapaModuloCursoQuestionario)
        {
            // DataPreenchimento becomes null for null or empty text and is otherwise parsed day
            // first under pt-br rules. An empty string therefore stores null instead of reaching
            // Convert.ToDateTime, which throws on empty text.
            var retorno = new ProgressoEtapaModuloCursoQuestionario
            {     
                IdProgressoEtapaModuloCurso = ProgressoEtapaModuloCursoQuestionario.IdProgressoEtapaModuloCurso,
                IdQuestionario              = ProgressoEtapaModuloCursoQuestionario.IdQuestionario,
                IdCriterio                  = ProgressoEtapaModuloCursoQuestionario.IdCriterio,
                Nota                        = ProgressoEtapaModuloCursoQuestionario.Nota,
                Correta                     = ProgressoEtapaModuloCursoQuestionario.Correta,
                DataPreenchimento           = string.IsNullOrEmpty(ProgressoEtapaModuloCursoQuestionario.DataPreenchimento) ? null : (DateTime?)Convert.ToDateTime(ProgressoEtapaModuloCursoQuestionario.DataPreenchimento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                GUID                        = ProgressoEtapaModuloCursoQuestionario.GUID,
        };

            // Every new row is active and stamped with the current time.
            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return retorno;

        }

        #endregion "Entidade"
    }
}
