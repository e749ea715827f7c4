/*
 * Writes the questionnaire answers that belong to a client answer of a material request, and the
 * item answers under each of them. Both Insert methods take the caller's Context instead of
 * opening one, so their writes join whatever transaction the caller holds. Each returns the new
 * row Id in Retorno<int>.Data. A questionnaire answer must be saved first, and its returned Id is
 * passed to InsertSolicitacaoMaterialClienteQuestionarioItemResposta as the parent key of each
 * item answer.
 */
using MibeTec.Base;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Globalization;
using SydeRo;

namespace MibeTec.SolicitacaoMaterials
{
    public class SolicitacaoMaterialClienteQuestionarioRespostaBusiness : BaseBusiness<SolicitacaoMaterialClienteQuestionarioRespostaDTO>
    {
        private readonly SolicitacaoMaterialClienteQuestionarioRespostaRepositorio _solicitacaoMaterialClienteQuestionarioRespostaRepositorio;
        private readonly SolicitacaoMaterialClienteQuestionarioItemRespostaRepositorio _solicitacaoMaterialClienteQuestionarioItemRespostaRepositorio;
        public SolicitacaoMaterialClienteQuestionarioRespostaBusiness()
        {
            _solicitacaoMaterialClienteQuestionarioRespostaRepositorio = new SolicitacaoMaterialClienteQuestionarioRespostaRepositorio();
            _solicitacaoMaterialClienteQuestionarioItemRespostaRepositorio = new SolicitacaoMaterialClienteQuestionarioItemRespostaRepositorio();
        }

        public Retorno<int> InsertSolicitacaoMaterialClienteQuestionarioResposta(Context context, SolicitacaoMaterialClienteQuestionarioRespostaDTO solicitacaoMaterialClienteQuestionarioResposta, int idSolicitacaoMaterial, int idSolicitacaoMaterialClienteResposta)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The two ids from the caller are written as foreign keys. The Id of the saved
                // entity is what the caller later passes down as the parent of item answers.
                var solicitacaoMaterialClienteQuestionarioRespostaRetorno = _solicitacaoMaterialClienteQuestionarioRespostaRepositorio.Save(context, InsertEntidade(solicitacaoMaterialClienteQuestionarioResposta, idSolicitacaoMaterial, idSolicitacaoMaterialClienteResposta));

                if (solicitacaoMaterialClienteQuestionarioRespostaRetorno != null)
                {
                    retorno.Data = solicitacaoMaterialClienteQuestionarioRespostaRetorno.Id;

                }
                else
                {
                    // A null save result is reported with a fixed message, while an exception
                    // below passes its own message through.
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
        /// Builds the entity without saving it. The two parent ids come from the parameters and the
        /// remaining fields from the DTO.
        /// </summary>
        public SolicitacaoMaterialClienteQuestionarioResposta InsertEntidade(SolicitacaoMaterialClienteQuestionarioRespostaDTO solicitacaoMaterialClienteQuestionarioResposta, int idSolicitacaoMaterial, int idSolicitacaoMaterialClienteResposta)
        {
            var entidade = new SolicitacaoMaterialClienteQuestionarioResposta
            {
                IdSolicitacaoMaterialClienteResposta = idSolicitacaoMaterialClienteResposta,
                IdSolicitacaoMaterial = idSolicitacaoMaterial,
                IdQuestionario = solicitacaoMaterialClienteQuestionarioResposta.IdQuestionario,
                IdCriterio = solicitacaoMaterialClienteQuestionarioResposta.IdCriterio,
                Resposta = solicitacaoMaterialClienteQuestionarioResposta.Resposta,
                Nota = solicitacaoMaterialClienteQuestionarioResposta.Nota,
                GUID = solicitacaoMaterialClienteQuestionarioResposta.GUID,
                Correta = solicitacaoMaterialClienteQuestionarioResposta.Correta
            };
            // Every new answer starts active.
            entidade.Ativo = true;
            // Convert.ToDateTime on a DateTime value returns it unchanged, so the pt-br format has
            // no effect here and DataInclusao holds the server's local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        public Retorno<int> InsertSolicitacaoMaterialClienteQuestionarioItemResposta(Context context, SolicitacaoMaterialClienteQuestionarioItemRespostaDTO solicitacaoMaterialClienteQuestionarioItemResposta, int idSolicitacaoMaterialClienteQuestinarioResposta)
        {
            var retorno = new Retorno<int>();

            try
            {
                var solicitacaoMaterialClienteQuestionarioResposta = _solicitacaoMaterialClienteQuestionarioItemRespostaRepositorio.Save(context, InsertEntidadeQuestionarioItem(solicitacaoMaterialClienteQuestionarioItemResposta, idSolicitacaoMaterialClienteQuestinarioResposta));

                // The returned Id is the item answer's own key; no child rows hang off it in the
                // shown code.
                if (solicitacaoMaterialClienteQuestionarioResposta != null)
                {
                    retorno.Data = solicitacaoMaterialClienteQuestionarioResposta.Id;

                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar questionario item";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar questionario item";
            }

            return retorno;
        }

        public SolicitacaoMaterialClienteQuestionarioItemResposta InsertEntidadeQuestionarioItem(SolicitacaoMaterialClienteQuestionarioItemRespostaDTO solicitacaoMaterialClienteQuestionarioItemResposta, int idSolicitacaoMaterialClienteQuestinarioResposta)
        {
            // Only IdItem and IdProduto come from the DTO. The parent key is the Id returned by
            // the questionnaire answer insert.
            var entidade = new SolicitacaoMaterialClienteQuestionarioItemResposta
            {
                IdSolicitacaoMaterialClienteQuestionarioResposta = idSolicitacaoMaterialClienteQuestinarioResposta,
                IdItem = solicitacaoMaterialClienteQuestionarioItemResposta.IdItem,
                IdProduto = solicitacaoMaterialClienteQuestionarioItemResposta.IdProduto
            };
            // Same active flag and local-time stamp as the parent answer.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
