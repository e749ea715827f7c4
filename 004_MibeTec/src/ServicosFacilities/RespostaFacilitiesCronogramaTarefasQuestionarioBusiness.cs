/*
 * Maps one questionnaire answer DTO to an entity linked to the header id it is given, and saves it
 * with the caller's Context so it joins the caller's transaction. The Retorno carries the new
 * questionnaire id, which the item inserts use as their parent key.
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
	public class RespostaFacilitiesCronogramaTarefasQuestionarioBusiness : BaseBusiness<RespostaFacilitiesCronogramaTarefasQuestionarioDTO>
	{
		private readonly RespostaFacilitiesCronogramaTarefasQuestionarioRepositorio _respostaFacilitiesCronogramaTarefasQuestionarioRepositorio;

		public RespostaFacilitiesCronogramaTarefasQuestionarioBusiness()
		{
			_respostaFacilitiesCronogramaTarefasQuestionarioRepositorio = new RespostaFacilitiesCronogramaTarefasQuestionarioRepositorio();
		}

		public Retorno<int> InsertRespostaFacilitiesCronogramaTarefasQuestionario(Context context, RespostaFacilitiesCronogramaTarefasQuestionarioDTO respostaFacilitiesCronogramaTarefasQuestionario, int idRespostaFacilitiesCronogramaTarefas)
		{
			Retorno<int> retorno = new Retorno<int>();

			try
			{
				// A null result from Save gives the message "Erro ao Salvar Questionario", and an
				// exception gives its own message; only success sets Data to the new id.
				var num = _respostaFacilitiesCronogramaTarefasQuestionarioRepositorio.Save(context, InsertEntidade(respostaFacilitiesCronogramaTarefasQuestionario, idRespostaFacilitiesCronogramaTarefas));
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
		/// The parent id comes from the argument rather than the DTO, which links the row to the
		/// header inserted in the same transaction. Ativo is always true, and DataInclusao is the
		/// current local time.
		/// </summary>
		public RespostaFacilitiesCronogramaTarefasQuestionario InsertEntidade(RespostaFacilitiesCronogramaTarefasQuestionarioDTO respostaFacilitiesCronogramaTarefasQuestionario, int idRespostaFacilitiesCronogramaTarefas)
		{
			var entidade = new RespostaFacilitiesCronogramaTarefasQuestionario
			{
				IdRespostaFacilitiesCronogramaTarefas = idRespostaFacilitiesCronogramaTarefas,
				IdQuestionario = respostaFacilitiesCronogramaTarefasQuestionario.IdQuestionario,
				IdCriterio = respostaFacilitiesCronogramaTarefasQuestionario.IdCriterio,
				Resposta = respostaFacilitiesCronogramaTarefasQuestionario.Resposta,
				Nota = respostaFacilitiesCronogramaTarefasQuestionario.Nota,
				Correta = respostaFacilitiesCronogramaTarefasQuestionario.Correta,
				GUID = respostaFacilitiesCronogramaTarefasQuestionario.GUID,
				Ativo = true,
				DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
			};
			return entidade;
		}
	}
}
