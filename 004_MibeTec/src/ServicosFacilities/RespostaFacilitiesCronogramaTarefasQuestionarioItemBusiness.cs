/*
 * Maps one item answer DTO to an entity under a given questionnaire id and saves it with the
 * caller's Context, so it joins the caller's transaction. The Retorno carries the new item id on
 * success, or a message on failure.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using System;
using System.Globalization;

namespace MibeTec.ServicosFacilities
{
	public class RespostaFacilitiesCronogramaTarefasQuestionarioItemBusiness : BaseBusiness<RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO>
	{
		private readonly RespostaFacilitiesCronogramaTarefasQuestionarioItemRepositorio _respostaFacilitiesCronogramaTarefasQuestionarioItemRepositorio;

		public RespostaFacilitiesCronogramaTarefasQuestionarioItemBusiness()
		{
			_respostaFacilitiesCronogramaTarefasQuestionarioItemRepositorio = new RespostaFacilitiesCronogramaTarefasQuestionarioItemRepositorio();
		}

		public Retorno<int> InsertRespostaFacilitiesCronogramaTarefasQuestionarioItem(Context context, RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO respostaFacilitiesCronogramaTarefasQuestionarioItem, int idRespostaFacilitiesCronogramaTarefasQuestionario)
		{
			Retorno<int> retorno = new Retorno<int>();

			try
			{
				// A null result from Save and a thrown exception both set Sucesso to false; only
				// the exception path keeps the original error text.
				var num = _respostaFacilitiesCronogramaTarefasQuestionarioItemRepositorio.Save(context, InsertEntidade(respostaFacilitiesCronogramaTarefasQuestionarioItem, idRespostaFacilitiesCronogramaTarefasQuestionario));
				if (num != null)
				{
					retorno.Data = num.Id;
				}
				else
				{
					retorno.Sucesso = false;
					retorno.Mensagem = "Erro ao Salvar Questionario";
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
		/// The parent link is the questionnaire id passed in by the caller, not a value taken from
		/// the DTO. Ativo is always true, and DataInclusao is the current local time.
		/// </summary>
		public RespostaFacilitiesCronogramaTarefasQuestionarioItem InsertEntidade(RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO respostaFacilitiesCronogramaTarefasQuestionarioItem, int idRespostaFacilitiesCronogramaTarefasQuestionario)
		{
			var entidade = new RespostaFacilitiesCronogramaTarefasQuestionarioItem
			{
				IdRespostaFacilitiesCronogramaTarefasQuestionario = idRespostaFacilitiesCronogramaTarefasQuestionario,
				IdItem = respostaFacilitiesCronogramaTarefasQuestionarioItem.IdItem,
				IdUsuario = respostaFacilitiesCronogramaTarefasQuestionarioItem.IdUsuario,
				GUID = respostaFacilitiesCronogramaTarefasQuestionarioItem.GUID,
				Resposta = respostaFacilitiesCronogramaTarefasQuestionarioItem.Resposta,
				Ativo = true,
				DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
			};

			return entidade;
		}
	}
}
