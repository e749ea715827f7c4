/*
 * Reads external requests as a DataSet, as a single item or as a list, and records a status with a
 * justification against a stored task answer. Each read passes its filters straight to the
 * repository. Each read replaces any exception with one fixed message and returns it in a Retorno.
 * Unlike the other insert classes here, the status insert opens its own Context instead of taking
 * the caller's.
 */
using MibeTec.Base;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Retornos;
using BelreVik.ServicosFacilities;
using SydeRo;
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

namespace MibeTec.ServicosFacilities
{
    public class SolicitacaoExternaBusiness : BaseBusiness<SolicitacaoExternaDTO>
    {
        private readonly SolicitacaoExternaRepositorio _solicitacaoExternaRepositorio;

        public SolicitacaoExternaBusiness()
        {
            _solicitacaoExternaRepositorio = new SolicitacaoExternaRepositorio();
        }

        /// <summary>
        /// Filters by company, logged-in user, a set of status ids and a date range. An exception's
        /// details are dropped and only the fixed error message is returned.
        /// </summary>
        public Retorno<DataSet> SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _solicitacaoExternaRepositorio.SelectSolicitacaoExterna(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de solicitação externa!";
            }
            return retorno;
        }

        /// <summary>
        /// Looks up one request by id. On an exception Data stays unset and the same fixed
        /// list-error message is returned.
        /// </summary>
        public Retorno<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPorId(int Id)
        {
            Retorno<RetornoSolicitacaoExternaDTO> retorno = new Retorno<RetornoSolicitacaoExternaDTO>();
            try
            {
                retorno.Data = _solicitacaoExternaRepositorio.SelectSolicitacaoExternaPorId(Id);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de solicitação externa!";
            }
            return retorno;
        }



		/// <summary>
		/// Takes the same filters as SelectSolicitacaoExterna but returns typed items instead of a
		/// DataSet; errors are handled the same way.
		/// </summary>
		public Retorno<List<RetornoSolicitacaoExternaDTO>> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
		{
			Retorno<List<RetornoSolicitacaoExternaDTO>> retorno = new Retorno<List<RetornoSolicitacaoExternaDTO>>();
			try
			{
				retorno.Data = _solicitacaoExternaRepositorio.SelectSolicitacaoExternaPDF(IdEmpresa, IdUsuarioLogado, IdStatus, DataInicio, DataTermino);
			}
			catch (Exception)
			{
				retorno.Sucesso = false;
				retorno.Mensagem = "Ocorreu um erro ao retornar a lista de solicitação externa!";
			}
			return retorno;
		}

        /// <summary>
        /// Because this method creates and disposes its own Context, the status row is saved
        /// outside any transaction the caller may have open.
        /// </summary>
        public Retorno<int> InsertStatusSolicitacaoExterna(SolicitacaoExternaDTO solicitacaoExternaDTO)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                using (Context context = new Context())
                {
                    var Insert = _solicitacaoExternaRepositorio.Save(context, InsertEntidade(solicitacaoExternaDTO));
                    if (Insert != null)
                    {
                        retorno.Data = Insert.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar solicitação externa";
                    }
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
        /// Builds a record linked to an existing task answer by
        /// IdRespostaFacilitiesCronogramaTarefas, holding the user, the status id and the
        /// justification. Ativo is always true, and DataInclusao is the current local time.
        /// </summary>
        public RespostaFacilitiesCronogramaTarefasAprovacao InsertEntidade(SolicitacaoExternaDTO solicitacaoExterna)
        {
            var entidadeAprovacao = new RespostaFacilitiesCronogramaTarefasAprovacao
            {
                IdRespostaFacilitiesCronogramaTarefas = solicitacaoExterna.IdRespostaFacilitiesCronogramaTarefas,
                IdUsuario = solicitacaoExterna.IdUsuario,
                IdStatus = solicitacaoExterna.IdStatus,
                Justificativa = solicitacaoExterna.Justificativa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return entidadeAprovacao;
        }
    }
}
