/*
 * Builds an active answer entity from its DTO and the given questionnaire id, then saves it
 * through the repository on the caller's context. The new id or an error message comes back in a
 * Retorno<int>. Exceptions are caught and returned as the message, so callers check Sucesso
 * instead of catching.
 */
using MibeTec.Base;
using QualeMex.FormularioEditavel;
using WellaNix.Base;
using WellaNix.Formularios;
using ZenraVel.Retornos;
using BelreVik.FormularioEditavels;
using System;
using System.Globalization;

namespace MibeTec.FormularioEditavel
{
    public class RespostaEditavelBusiness : BaseBusiness<RespostaEditavelDTO>
    {
        private readonly RespostaEditavelRepositorio _respostaEditavelRepositorio = new RespostaEditavelRepositorio();

        public Retorno<int> InsertRespostaEditavel(SydeRo.Context context, RespostaEditavelDTO RespostaEditavel, int IdQuestionarioEditavel)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The save runs on the caller's context, so it falls inside any transaction the
                // caller opened there.
                var result = _respostaEditavelRepositorio.Save(context, InsertEntidadeRespostaEditavel(RespostaEditavel, IdQuestionarioEditavel));

                if (result != null)
                {
                    retorno.Data = result.Id;
                }
                else
                {
                    // A null result from Save counts as failure and carries a fixed message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Resposta Editavel";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                // Only the exception message is kept; the exception itself is not rethrown.
                retorno.Mensagem = e.Message;
            }
            return retorno;
        } 

        /// <summary>
        /// The questionnaire link comes from the parameter, not from the DTO, so the caller decides
        /// which questionnaire the answer belongs to.
        /// </summary>
        private RespostaEditavel InsertEntidadeRespostaEditavel(RespostaEditavelDTO respostaEditavel, int IdQuestionarioEditavel)
        {
            var entity = new RespostaEditavel()
            {
                Resposta = respostaEditavel.Resposta,
                Descricao = respostaEditavel.Descricao,
                IdQuestionarioEditavel = IdQuestionarioEditavel,
                Ordem = respostaEditavel.Ordem
            };

            entity.Ativo = true;
            // Convert.ToDateTime with a DateTime argument returns it unchanged, so this stores the
            // local current time and the pt-br format is not applied.
            entity.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entity.DataAtualizacao = null;

            return entity;
        }
    }
}
