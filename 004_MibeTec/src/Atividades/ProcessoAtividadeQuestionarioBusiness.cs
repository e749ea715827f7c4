/*
 * Business method that stores one questionnaire answer of a process activity. The save goes
 * through the caller's Context rather than a context of its own. The new id comes back in a
 * Retorno. Failure is reported both when the repository returns null and when any exception is
 * thrown.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Atividades;
using WellaNix.Atividades;
using ZenraVel.Retornos;
using BelreVik.Atividades;
using System;

namespace MibeTec.Atividades
{
    /// <summary>
    /// The answer to one questionnaire of an activity recorded inside a process.
    /// </summary>
    public class ProcessoAtividadeQuestionarioBusiness : BaseBusiness<ProcessoAtividadeQuestionarioDTO>
    {
        private readonly ProcessoAtividadeQuestionarioRepositorio _processoAtividadeQuestionarioRepositorio;

        public ProcessoAtividadeQuestionarioBusiness()
        {
            _processoAtividadeQuestionarioRepositorio = new ProcessoAtividadeQuestionarioRepositorio();
        }

        /// <summary>
        /// Saved through the caller's context under the given process and activity. Retorno.Data
        /// holds the new questionnaire answer id.
        /// </summary>
        public Retorno<int> InsertProcessoAtividadeQuestionario(Context context, ProcessoAtividadeQuestionarioDTO processoAtividadeQuestionario, int IdProcesso, int IdProcessoAtividade)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                ProcessoAtividadeQuestionario entidade = InsertEntidade<ProcessoAtividadeQuestionario>(processoAtividadeQuestionario);
                // The process and activity ids are set after InsertEntidade builds the entity, so
                // these parameters decide them whatever InsertEntidade produced.
                entidade.IdProcesso = IdProcesso;
                entidade.IdProcessoAtividade = IdProcessoAtividade;

                entidade = _processoAtividadeQuestionarioRepositorio.Save(context, entidade);

                // A null result from Save counts as a failure and gets the same message as an
                // exception.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar questionário";
                }
            }
            catch (Exception ex)
            {
                // No user id is at hand here, so the error is logged with a null user.
                new ErroBusiness().IncluirErro(default(int?), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar questionário";
            }

            return retorno;
        }
    }
}
