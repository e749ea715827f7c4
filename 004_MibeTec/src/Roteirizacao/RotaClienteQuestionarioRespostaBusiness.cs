/*
 * Maps questionnaire answer DTOs and their item DTOs to entities and saves them through two
 * repositories on a context supplied by the caller, returning the new row's Id in Retorno.Data.
 * Both insert methods catch every exception and treat a null entity from Save as failure, so
 * callers read Sucesso instead of catching. The answer insert passes the exception message on,
 * while the item insert replaces it with a fixed text. The entity builders copy the DTO fields,
 * take parent ids from their arguments and stamp Ativo and DataInclusao.
 */
using System;
using System.Globalization;
using MibeTec.Base;
using QualeMex.Roteirizacao;
using WellaNix.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;

namespace MibeTec.Roteirizacao
{
    public class RotaClienteQuestionarioRespostaBusiness : BaseBusiness<RotaClienteQuestionarioRespostaDTO>
    {
        private readonly RotaClienteQuestionarioRespostaRepositorio _rotaClienteQuestionarioRespostaRepositorio;
        private readonly RotaClienteQuestionarioItemRespostaRepositorio _rotaClienteQuestionarioItemRespostaRepositorio;

        /// <summary>
        /// Every instance creates its own pair of repositories; ProcessoRotaResposta makes a new
        /// instance for each answer and each item it saves.
        /// </summary>
        public RotaClienteQuestionarioRespostaBusiness()
        {
            _rotaClienteQuestionarioRespostaRepositorio = new RotaClienteQuestionarioRespostaRepositorio();
            _rotaClienteQuestionarioItemRespostaRepositorio = new RotaClienteQuestionarioItemRespostaRepositorio();
        }

        /// <summary>
        /// Saves on the caller's context, so the insert runs on the context where the caller opened
        /// its transaction. The Id of the saved entity is what ProcessoRotaResposta passes as the
        /// parent id to the items.
        /// </summary>
        public Retorno<int> InsertRotaClienteQuestionarioResposta(SydeRo.Context context,
                                                                  RotaClienteQuestionarioRespostaDTO rotaClienteQuestionarioResposta,
                                                                  int idRotaResposta,
                                                                  int idRotaClienteResposta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                RotaClienteQuestionarioResposta rotaClienteQuestionarioRespostaEntidade = _rotaClienteQuestionarioRespostaRepositorio.Save(context, InsertEntidade(rotaClienteQuestionarioResposta, idRotaResposta, idRotaClienteResposta));
                // A null entity from Save is reported with a fixed message, and an exception with
                // its own message.
                if (rotaClienteQuestionarioRespostaEntidade != null)
                {
                    retorno.Data = rotaClienteQuestionarioRespostaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota Cliente Questionario";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Parent ids come from the arguments, not the DTO, so the answer is linked to the rows the
        /// caller has just inserted.
        /// </summary>
        public RotaClienteQuestionarioResposta InsertEntidade(RotaClienteQuestionarioRespostaDTO rotaClienteQuestionarioResposta,
                                                              int idRotaResposta,
                                                              int idRotaClienteResposta)
        {
            RotaClienteQuestionarioResposta entidade = new RotaClienteQuestionarioResposta
            {
                IdRotaClienteResposta = idRotaClienteResposta,
                IdRotaResposta = idRotaResposta,
                IdQuestionario = rotaClienteQuestionarioResposta.IdQuestionario,
                IdCriterio = rotaClienteQuestionarioResposta.IdCriterio,
                Resposta = rotaClienteQuestionarioResposta.Resposta,
                Nota = rotaClienteQuestionarioResposta.Nota,
                GUID = rotaClienteQuestionarioResposta.GUID,
                Correta = rotaClienteQuestionarioResposta.Correta
            };
            entidade.Ativo = true;
            // Passing a DateTime to Convert.ToDateTime returns it unchanged, so the pt-br format
            // provider has no effect and the stamp is the server's local time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        /// <summary>
        /// Unlike the answer insert, both a null entity and an exception produce the same fixed
        /// message, so the exception detail is not returned.
        /// </summary>
        public Retorno<int> InsertRotaClienteQuestionarioItemResposta(SydeRo.Context context, RotaClienteQuestionarioItemRespostaDTO rotaClienteQuestionarioItemResposta, int idRotaClienteQuestinarioResposta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                RotaClienteQuestionarioItemResposta rotaClienteQuestionarioItemRespostaEntidade = _rotaClienteQuestionarioItemRespostaRepositorio.Save(context, InsertEntidadeQuestionarioItem(rotaClienteQuestionarioItemResposta, idRotaClienteQuestinarioResposta));
                if (rotaClienteQuestionarioItemRespostaEntidade != null)
                {
                    retorno.Data = rotaClienteQuestionarioItemRespostaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Rota";
            }
            return retorno;
        }

        /// <summary>
        /// Only the parent answer id, IdItem and IdProduto are taken from the inputs; the entity
        /// gets its own Ativo and DataInclusao stamp.
        /// </summary>
        public RotaClienteQuestionarioItemResposta InsertEntidadeQuestionarioItem(RotaClienteQuestionarioItemRespostaDTO rotaClienteQuestionarioItemResposta, int idRotaClienteQuestinarioResposta)
        {
            RotaClienteQuestionarioItemResposta entidade = new RotaClienteQuestionarioItemResposta
            {
                IdRotaClienteQuestionarioResposta = idRotaClienteQuestinarioResposta,
                IdItem = rotaClienteQuestionarioItemResposta.IdItem,
                IdProduto = rotaClienteQuestionarioItemResposta.IdProduto
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
