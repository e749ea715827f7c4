/*
 * Exposes report, order-tracking, checklist, schedule and facilities-task queries as
 * business-layer methods that forward their filter arguments unchanged to the
 * _relatorioRepositorio member and wrap the result in a Retorno. Each method creates a fresh
 * Retorno and assigns Data from a single repository call inside a try block. On any exception it
 * sets Sucesso to false and a fixed Portuguese message, and Data is left unassigned. The analytic
 * checklist reports and the facilities-task reports also send the user id, stack trace and
 * exception message to a new Erros.ErroBusiness; the other methods discard the exception. The
 * methods do not call one another, need no call order and share only the repository member.
 */
using QualeMex.Avaliacoes;
using QualeMex.Pedidos;
using QualeMex.Relatorios;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;

namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        #region MG_CHECKLIST

        /// <summary>
        /// Builds a DataSet for one form (IdFormulario) over the DataInicio to DataTermino window,
        /// passing every int[] filter and caminhoImagem through untouched. This layer checks no
        /// nulls, empty arrays or date order, so a null filter array or an end date before the
        /// start reaches the repository exactly as given.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnalitivoPorFormularioNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            // Created before the try so the same instance is returned on both paths. Sucesso is
            // written only in the catch, so a successful call keeps whatever value Retorno starts
            // with.
            var retorno = new Retorno<DataSet>();
            try
            {
                // A single repository call whose DataSet goes to the caller as-is, with no
                // post-processing here. If the call throws, the assignment never happens.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnalitivoPorFormularioNortalor(IdEmpresa, IdUsuario, IdFormulario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino, caminhoImagem);
            }
            catch (Exception)
            {
                // Any exception type lands here and is dropped. For example, an
                // InvalidOperationException from the repository gives the caller Sucesso false,
                // this message and an unassigned Data.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            // Returned from outside the try, so a failing query still produces a Retorno instead
            // of propagating the exception.
            return retorno;
        }

        /// <summary>
        /// Same shape as the form-based report above but keyed by IdTipoIndicador instead of a form
        /// id. The repository call takes the arguments in exactly the declared order, so reordering
        /// parameters here means reordering that call too.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnalitivoPorIndicadorGarsator(int IdEmpresa, int IdUsuario, int IdTipoIndicador, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnalitivoPorIndicadorGarsator(IdEmpresa, IdUsuario, IdTipoIndicador, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino, caminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }


        /// <summary>
        /// Summary schedule query that takes an IdEmpresas array alongside the single IdEmpresa.
        /// Both are forwarded, so any multi-company filtering happens below this layer.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaSintetico(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioCronogramaSintetico(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// Extraction variant of the summary schedule with the same filters plus caminhoImagem. The
        /// image path sits before IdEmpresas both in this signature and in the repository call.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaSinteticoExtracao(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string caminhoImagem, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioCronogramaSinteticoExtracao(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino, caminhoImagem, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// External schedule report with the smallest filter set of the schedule methods: it has no
        /// image path and no IdEmpresas array.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaExterno(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioCronogramaExterno(IdEmpresa, IdUsuario, IdCargo, IdUsuarios, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// Filter order differs from the form-based report here: IdRede, IdBandeira and IdCliente
        /// come before IdCargo and IdUsuarios. Callers passing arrays positionally must follow this
        /// order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoHunter(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoHunter(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// The user filter is an int[] named IdUsuario, and there is no single logged-in user id.
        /// The query is scoped only by company, dates and the regional and branch arrays, and the
        /// dates come before those arrays in the argument list.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoFendaren(int IdEmpresa, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdRegional, int[] IdFilial)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoFendaren(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdRegional, IdFilial);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// Takes IdRede, IdBandeira, IdCliente and IdUsuarios filters over a date range and
        /// forwards them in declaration order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioMetragem(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioMetragem(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        public Retorno<DataSet> SelectRelatorioMetragemSelrozo(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioMetragem(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// IdPredio, IdAmbiente and IdFormulario are arrays here, so several values of each can be
        /// passed at once. IdEmpresas again travels last.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFacilitieCronograma(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioFacilitieCronograma(IdEmpresa, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, IdPredio, IdAmbiente, IdFormulario, DataInicio, DataTermino, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// Unlike the single-form report at the top, IdFormulario is an array here and comes after
        /// the dates. CaminhoImagem is the final argument.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoISPorFormulario(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdFormulario, string CaminhoImagem)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoISPorFormulario(IdEmpresa, IdUsuario, IdUsuarios, IdCargo, IdCliente, DataInicio, DataTermino, IdFormulario, CaminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// The narrowest query in this file: company, user array and cargo array only, with no date
        /// range.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCurso(int IdEmpresa, int[] IdUsuarios, int[] IdCargo)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioCurso(IdEmpresa, IdUsuarios, IdCargo);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";

            }
            return retorno;
        }

        /// <summary>
        /// Photo lookup for one answer id within a company. It returns a typed list rather than a
        /// DataSet, and its failure message is the image message, not the report message.
        /// </summary>
        public Retorno<List<RelatorioCronogramaImagemDTO>> SelectFotosRespostaCronograma(int idResposta, int IdEmpresa, string caminhoSelectImagemFuncionalidadeIndicador)
        {
            var retorno = new Retorno<List<RelatorioCronogramaImagemDTO>>();
            try
            {
                // The image path argument is forwarded untouched. Any composition of photo
                // locations happens in the repository.
                retorno.Data = _relatorioRepositorio.SelectFotosRespostaCronograma(idResposta, IdEmpresa, caminhoSelectImagemFuncionalidadeIndicador);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Imagens!";
            }

            return retorno;
        }
        #endregion

        #region MG_PEDIDO

        /// <summary>
        /// Daily order follow-up filtered by an EnumTipoStatusPedido value. The enum is forwarded
        /// as-is, so the member the caller picks decides the status filter applied below.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            var retorno = new Retorno<List<AcompanhamentoDiarioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAcompanhamentoDiarioPedido(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Acompanhamento!";

            }

            return retorno;
        }

        /// <summary>
        /// Accumulated counterpart of the daily follow-up. It takes the same filters without the
        /// status enum and returns the same DTO type.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioDTO>> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<AcompanhamentoDiarioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAcompanhamentoDiarioPedidoAcumulado(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Acompanhamento!";

            }

            return retorno;
        }

        /// <summary>
        /// Chart-oriented variant that returns AcompanhamentoDiarioGraficoDTO items and shares its
        /// failure message with the other follow-up methods.
        /// </summary>
        public Retorno<List<AcompanhamentoDiarioGraficoDTO>> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario,
            int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<AcompanhamentoDiarioGraficoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio
                    .SelectAcompanhamentoDiarioPedidoGrafico(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo,
                        IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Acompanhamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same regional, branch, cargo, user and date filters as the follow-up methods;
        /// only its failure message differs.
        /// </summary>
        public Retorno<List<CoberturaDTO>> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<CoberturaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCoberturaDashboard(IdEmpresa, IdUsuario, IdRegional, IdFilial,
                    IdCargo,
                    IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Cobertura!";
            }

            return retorno;
        }

        /// <summary>
        /// Sales DataSet with the status enum filter. On failure it reuses the follow-up message,
        /// so the text alone does not show which of these methods failed.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioVendas(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioVendas(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, enumTipoStatus);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Acompanhamento!";

            }

            return retorno;
        }
        #endregion

        #region MG_AVALIACAO

        /// <summary>
        /// Returns a single CheckListContadoresDTO rather than a list. IdUsuarioLogado is separate
        /// from the IdUsuario filter array, and DataInicio and DataTermino come before IdCargo in
        /// this signature.
        /// </summary>
        public Retorno<CheckListContadoresDTO> SelectCheckListContadores(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            var retorno = new Retorno<CheckListContadoresDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCheckListContadores(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Adds an int Status and caminhoImagem after the user filter. Status is forwarded without
        /// any range check, so any integer the caller sends reaches the repository.
        /// </summary>
        public Retorno<List<CheckListListagemDTO>> SelectCheckListListagem(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, string caminhoImagem)
        {
            var retorno = new Retorno<List<CheckListListagemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCheckListListagem(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, Status, caminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Photos for one evaluation id. Unlike the schedule photo lookup, it takes no company id.
        /// </summary>
        public Retorno<List<CheckListImagemDTO>> SelectFotosCheckList(int idAvaliacao, string caminhoSelectImagemFuncionalidadeIndicador)
        {
            var retorno = new Retorno<List<CheckListImagemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectFotosCheckList(idAvaliacao, caminhoSelectImagemFuncionalidadeIndicador);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Imagens!";
            }

            return retorno;
        }

        /// <summary>
        /// Analytic checklist report that, unlike the methods above it, also records each failure
        /// through Erros.ErroBusiness, keyed by the single IdUsuario passed in.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckList(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckList(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception f)
            {
                // A new ErroBusiness is created for each failure. The record is written before the
                // flags are set, storing the stack trace and message against this user id.
                new Erros.ErroBusiness().IncluirErro(IdUsuario, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }
        #endregion

        #region MG_AGENDA_TAREFAS
        /// <summary>
        /// Keyed only by company, date range and a user array; no logged-in user id is passed.
        /// Failures here are flagged but not recorded through ErroBusiness.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAgendaTarefas(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoAgendaTarefas(IdEmpresa, DataInicio, DataTermino, IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }

            return retorno;
        }

        #endregion

        #region MG_PROCESSOS
        /// <summary>
        /// Takes no company id at all: the user, cargo and branch arrays and the two dates are the
        /// only scope forwarded.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticosProcessos(int[] IdUsuario, int[] IdCargo, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticosProcessos(IdUsuario, IdCargo, IdFilial, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }

            return retorno;
        }
        #endregion

        #region MG_CHECKLIST_MIVATO
        /// <summary>
        /// Has the same nine parameters, in the same order, as SelectRelatorioAnaliticoCheckList
        /// and the same logging in its catch. Only the repository query it calls differs.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListMivato(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListMivato(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        #endregion

        #region MG_CHECKLIST_IXRANO_MELSARIX
        /// <summary>
        /// Follows the same parameter list, forwarding order and error-recording behaviour as the
        /// two analytic checklist reports above.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListIxranoMelsarix(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListIxranoMelsarix(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuario, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        #endregion

        #region MG_TAREFAS_IXRANO_MELSARIX
        /// <summary>
        /// First of six facilities-task reports sharing one filter shape: IdUsuarioLogado, then
        /// regional, branch, dates, cargo, user, IdPredio, IdAmbiente and IdFormulario arrays.
        /// </summary>
        public Retorno<DataSet> SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);
            }
            catch (Exception f)
            {
                // IdUsuarioLogado is used for the error record because IdUsuario in this method is
                // the filter array, not a single id.
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Uses the identical eleven-parameter shape as
        /// SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix above, forwarded in the same
        /// order.
        /// </summary>
        public Retorno<DataSet> SelectTAGTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectTAGTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);
            }
            catch (Exception f)
            {
                // Logged against IdUsuarioLogado for the same reason as the method above:
                // IdUsuario is an array here.
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// The same eleven filters again; only the repository query called differs.
        /// </summary>
        public Retorno<DataSet> SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// From this method to the end of the file, each task report also accepts IdEmpresas as a
        /// twelfth argument, forwarded last after IdFormulario.
        /// </summary>
        public Retorno<DataSet> SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same twelve-argument shape as the previous method. The repository call mirrors the
        /// signature, with IdEmpresas last.
        /// </summary>
        public Retorno<DataSet> SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Last of the twelve-argument task reports. On failure it writes the error record under
        /// IdUsuarioLogado, then returns the Retorno with Sucesso false and Data unassigned.
        /// </summary>
        public Retorno<DataSet> SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(IdEmpresa, IdUsuarioLogado, IdRegional,
                    IdFilial, DataInicio, DataTermino, IdCargo, IdUsuario, IdPredio, IdAmbiente, IdFormulario, IdEmpresas);
            }
            catch (Exception f)
            {
                new Erros.ErroBusiness().IncluirErro(IdUsuarioLogado, f.StackTrace, f.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        #endregion
    }
}
