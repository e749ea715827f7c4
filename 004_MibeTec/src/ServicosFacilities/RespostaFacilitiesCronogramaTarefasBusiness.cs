/*
 * Turns a task-answer DTO into a header entity and saves it with the caller's Context, so the
 * insert joins whatever transaction that context holds. The result goes back in a Retorno: on
 * success it carries the new row's id, and on failure it carries a message.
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
	public class RespostaFacilitiesCronogramaTarefasBusiness : BaseBusiness<RespostaFacilitiesCronogramaTarefasDTO>
	{
		private readonly RespostaFacilitiesCronogramaTarefasRepositorio _respostaFacilitiesCronogramaTarefasRepositorio;

		public RespostaFacilitiesCronogramaTarefasBusiness()
		{
			_respostaFacilitiesCronogramaTarefasRepositorio = new RespostaFacilitiesCronogramaTarefasRepositorio();
		}

		public Retorno<int> InsertRespostaFacilitiesCronogramaTarefas(Context context, RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
		{
			Retorno<int> retorno = new Retorno<int>();

			try
			{
				// A null result from Save yields the fixed message "Erro ao Salvar". A thrown
				// exception yields its own message. In both cases Data is left unset.
				var num = _respostaFacilitiesCronogramaTarefasRepositorio.Save(context, InsertEntidade(respostaFacilitiesCronogramaTarefas));
				if (num != null)
				{
					retorno.Data = num.Id;
				}
				else
				{
					retorno.Sucesso = false;
					retorno.Mensagem = "Erro ao Salvar";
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
		/// DataInicio and DataTermino stay null when absent; otherwise they are converted using the
		/// pt-BR date format. Ativo is always set to true. DataInclusao takes DateTime.Now, and
		/// converting a DateTime leaves it unchanged, so it is the server's local time.
		/// </summary>
		private RespostaFacilitiesCronogramaTarefas InsertEntidade(RespostaFacilitiesCronogramaTarefasDTO respostaFacilitiesCronogramaTarefas)
		{
			var entidade = new RespostaFacilitiesCronogramaTarefas
			{
				IdFacilitiesCronograma = respostaFacilitiesCronogramaTarefas.IdFacilitiesCronograma,
				IdFacilitiesCronogramaTarefas = respostaFacilitiesCronogramaTarefas.IdFacilitiesCronogramaTarefas,
				IdUsuario = respostaFacilitiesCronogramaTarefas.IdUsuario,
				IdCliente = respostaFacilitiesCronogramaTarefas.IdCliente,
				IdEmpresa = respostaFacilitiesCronogramaTarefas.IdEmpresa,
				QRCode = respostaFacilitiesCronogramaTarefas.QRCode,
				GUID = respostaFacilitiesCronogramaTarefas.GUID,
				DataInicio = respostaFacilitiesCronogramaTarefas.DataInicio == null ? (DateTime?)null : Convert.ToDateTime(respostaFacilitiesCronogramaTarefas.DataInicio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
				DataTermino = respostaFacilitiesCronogramaTarefas.DataTermino == null ? (DateTime?)null : Convert.ToDateTime(respostaFacilitiesCronogramaTarefas.DataTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
				Latitude = respostaFacilitiesCronogramaTarefas.Latitude,
				Longitude = respostaFacilitiesCronogramaTarefas.Longitude,
				Bateria = respostaFacilitiesCronogramaTarefas.Bateria,
				Rede = respostaFacilitiesCronogramaTarefas.Rede,
				ImeiPrimario = respostaFacilitiesCronogramaTarefas.ImeiPrimario,
				ImeiSecundario = respostaFacilitiesCronogramaTarefas.ImeiSecundario,
				NumeroTelefone = respostaFacilitiesCronogramaTarefas.NumeroTelefone,
				NomeEquipamento = respostaFacilitiesCronogramaTarefas.NomeEquipamento,
				VersaoApp = respostaFacilitiesCronogramaTarefas.VersaoApp,
				VersaoSOAparelho = respostaFacilitiesCronogramaTarefas.VersaoSOAparelho,
				IdTipoRealizacao = respostaFacilitiesCronogramaTarefas.IdTipoRealizacao,
				Ativo = true,
				DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
				IdFacilitiesCronogramaTarefaAgenda = respostaFacilitiesCronogramaTarefas.IdFacilitiesCronogramaTarefaAgenda
			};

			return entidade;
		}
	}
}
