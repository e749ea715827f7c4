/*
 * Saves one answer of an atendimento. The detail row links the atendimento, questionnaire and
 * criterion, and it carries the answer, the action answer and whether the answer was correct.
 * InsertAtendimentoDetalhe saves the entity from InsertEntidade on the caller's context and
 * returns its Id. It uses one fixed message both for a null save result and for an exception.
 */
using BelreVik.Global;
using SydeRo;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using BelreVik.Base;
using System.Globalization;

namespace MibeTec.Global
{
    public class AtendimentoDetalheBusiness : BaseBusiness<AtendimentoDetalheDTO>
    {
        private readonly AtendimentoDetalheRepositorio _atendimentoDetalheRepositorio;

        public AtendimentoDetalheBusiness()
        {
            _atendimentoDetalheRepositorio = new AtendimentoDetalheRepositorio();
        }

        /// <summary>
        /// The context comes from the caller and is neither created nor disposed here; a caught
        /// exception is discarded, not logged.
        /// </summary>
        public Retorno<int> InsertAtendimentoDetalhe(Context context, AtendimentoDetalheDTO AtendimentoDetalhe)
        {
            var retorno = new Retorno<int>();

            try
            {
                var atendimentoDetalhe = _atendimentoDetalheRepositorio.Save(context, InsertEntidade(AtendimentoDetalhe));

                if (atendimentoDetalhe != null)
                {
                    retorno.Data = atendimentoDetalhe.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Detalhe do Atendimento";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Detalhe do Atendimento";
            }

            return retorno;
        }

        private AtendimentoDetalhe InsertEntidade(AtendimentoDetalheDTO atendimentoDetalhe)
        {
            var atendimentoCadastro = new AtendimentoDetalhe
            {
                IdAtendimento = atendimentoDetalhe.IdAtendimento,
                IdQuestionario = atendimentoDetalhe.IdQuestionario,
                IdCriterio = atendimentoDetalhe.IdCriterio,
                Resposta = atendimentoDetalhe.Resposta,
                RespostaAcao = atendimentoDetalhe.RespostaAcao,
                Correta = atendimentoDetalhe.Correta
            };

            atendimentoCadastro.Ativo = true;
            // Only DataInclusao is stamped, because this entity takes no send or completion dates;
            // converting DateTime.Now through the culture leaves it unchanged.
            atendimentoCadastro.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return atendimentoCadastro;
        }
    }
}
