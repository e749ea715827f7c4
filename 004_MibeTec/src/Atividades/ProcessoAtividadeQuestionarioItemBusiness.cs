/*
 * Business method that stores one answered item of a questionnaire, saving it through the caller's
 * Context under a questionnaire answer id, such as the one ProcessoAtividadeQuestionarioBusiness
 * returns. A null Save result and an exception both end with Sucesso false and the same message.
 * The new item id goes in Retorno.Data only on success.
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
    /// The answer to one item of a questionnaire answered inside a process.
    /// </summary>
    public class ProcessoAtividadeQuestionarioItemBusiness : BaseBusiness<ProcessoAtividadeQuestionarioItemDTO>
    {
        private readonly ProcessoAtividadeQuestionarioItemRepositorio _processoAtividadeQuestionarioItemRepositorio;

        public ProcessoAtividadeQuestionarioItemBusiness()
        {
            _processoAtividadeQuestionarioItemRepositorio = new ProcessoAtividadeQuestionarioItemRepositorio();
        }

        /// <summary>
        /// Saved through the caller's context under the given questionnaire answer. Retorno.Data
        /// holds the new item id.
        /// </summary>
        public Retorno<int> InsertParocessoAtividadeQuestionarioItem(Context context, ProcessoAtividadeQuestionarioItemDTO processoAtividadeQuestionarioItem, int idProcessoAtividadeQuestionario)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                ProcessoAtividadeQuestionarioItem entidade = InsertEntidade<ProcessoAtividadeQuestionarioItem>(processoAtividadeQuestionarioItem);
                // The parent link comes from the parameter and is set after InsertEntidade, so it
                // is not left to the DTO.
                entidade.IdProcessoAtividadeQuestionario = idProcessoAtividadeQuestionario;

                entidade = _processoAtividadeQuestionarioItemRepositorio.Save(context, entidade);

                // Save may return null; that case is reported as a failure instead of reading Id.
                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar item do questionário";
                }
            }
            catch (Exception ex)
            {
                // Logged without a user id, since none is passed to this method.
                new ErroBusiness().IncluirErro(default(int?), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar item do questionário";
            }

            return retorno;
        }
    }
}
