/*
 * Stores one item answer under a questionnaire answer whose Id the caller supplies. The save goes
 * through the caller's Context, so the item joins the same transaction as its parent answer in
 * ProcessoAvaliacaoFacilities. A null save result and an exception both return Sucesso false with
 * one message. InsertEntidade sets Ativo and DataInclusao itself.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Facilities;
using WellaNix.Facilities;
using ZenraVel.Retornos;
using BelreVik.Facilities;
using System;
using System.Globalization;

namespace MibeTec.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioItemBusiness : BaseBusiness<AvaliacaoFacilitiesQuestionarioItemDTO>
    {
        private readonly AvaliacaoFacilitiesQuestionarioItemRepositorio _avaliacaoQuestionarioItemRepositorio;

        public AvaliacaoFacilitiesQuestionarioItemBusiness()
        {
            _avaliacaoQuestionarioItemRepositorio = new AvaliacaoFacilitiesQuestionarioItemRepositorio();
        }

        public Retorno<int> InsertAvaliacaoQuestionarioItem(Context context, AvaliacaoFacilitiesQuestionarioItemDTO avaliacaoQuestionarioItem, int idAvaliacaoFacilitiesQuestinario)
        {
            var ret = new Retorno<int>();
            try
            {
                var entidade = _avaliacaoQuestionarioItemRepositorio.Save(context, InsertEntidade(avaliacaoQuestionarioItem, idAvaliacaoFacilitiesQuestinario));
                if (entidade != null)
                {
                    ret.Data = entidade.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreum um erro ao salvar a avaliação";
                };
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreum um erro ao salvar a avaliação";
            }
            return ret;
        }

        /// <summary>
        /// Only the parent id, item, criterion, answer and GUID are mapped, and the parent link
        /// comes from the argument, not from the DTO.
        /// </summary>
        public AvaliacaoFacilitiesQuestionarioItem InsertEntidade(AvaliacaoFacilitiesQuestionarioItemDTO avaliacaoFacilitiesQuestionarioItem, int idAvaliacaoFacilitiesQuestinario)
        {
            var entidade = new AvaliacaoFacilitiesQuestionarioItem
            {
                IdAvaliacaoFacilitiesQuestionario = idAvaliacaoFacilitiesQuestinario,
                IdItem = avaliacaoFacilitiesQuestionarioItem.IdItem,
                IdCriterio = avaliacaoFacilitiesQuestionarioItem.IdCriterio,
                Resposta = avaliacaoFacilitiesQuestionarioItem.Resposta,
                GUID = avaliacaoFacilitiesQuestionarioItem.GUID
            };

            entidade.Ativo = true;
            // Current local time; converting an existing DateTime with the pt-BR format leaves the
            // value unchanged.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
