/*
 * Builds an active questionnaire entity from its DTO and saves it through the repository on the
 * caller's context. The new id or an error message comes back in a Retorno<int>. Exceptions are
 * caught and turned into that message, so callers check Sucesso instead of catching.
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
    public class QuestionarioEditavelBusiness : BaseBusiness<QuestionarioEditavelDTO>
    {
        private readonly QuestionarioEditavelRepositorio _questionarioEditavelRepositorio = new QuestionarioEditavelRepositorio();

        public Retorno<int> InsertQuestionarioEditavel(SydeRo.Context context, QuestionarioEditavelDTO QuestionarioEditavel)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Uses the caller's context, which in ProcessoFormularioEditavel carries the open
                // transaction.
                var result = _questionarioEditavelRepositorio.Save(context, InsertEntidadeQuestionarioEditavel(QuestionarioEditavel));

                if (result != null)
                {
                    // Sucesso is not set on this path, so success depends on Retorno's own initial
                    // value.
                    retorno.Data = result.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    // A null result from Save is treated as failure with a fixed message.
                    retorno.Mensagem = "Erro ao Salvar Questionario Editavel";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        private QuestionarioEditavel InsertEntidadeQuestionarioEditavel(QuestionarioEditavelDTO questionarioEditavel)
        {
            var entity = new QuestionarioEditavel()
            {
                Nome = questionarioEditavel.Nome,
                IdFormularioEditavel = questionarioEditavel.IdFormularioEditavel,
                Ordem = questionarioEditavel.Ordem,
                StatusQuestionarioEditavel = questionarioEditavel.StatusQuestionarioEditavel
            };

            entity.Ativo = true;
            // Convert.ToDateTime given a DateTime returns it unchanged, so DataInclusao is just
            // the local current time and the culture has no effect.
            entity.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            // A new record has no update time yet.
            entity.DataAtualizacao = null;

            return entity;
        }
    }
}
