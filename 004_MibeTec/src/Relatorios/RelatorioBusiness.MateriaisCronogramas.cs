/*
 * Exposes report queries as Retorno results. Each public method forwards its filter arguments
 * unchanged and in the same order to the report repository field, and stores what comes back in
 * Data. Any exception thrown by that call becomes a failed Retorno with a fixed message instead of
 * reaching the caller. Some methods also record the exception through ErroBusiness under the
 * calling user's id, while the others discard it. The methods share no state beyond the repository
 * fields, so they can be called in any order. The last method also reads the company's forms and
 * runs one query per matching form.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Relatorios;
using QualeMex.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using BelreVik.Formularios;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.Global;
using QualeMex.Formularios;
using ETipoFormulario = ZenraVel.Enums.EnumTipoFormulario;

namespace MibeTec.Relatorios
{
    #region RelatorioBusiness
    public partial class RelatorioBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Check-out report. All thirteen arguments go to the repository positionally, and nine of
        /// them are int[] hierarchy or role filters. Two of those arrays swapped here would still
        /// compile and would silently filter on the wrong level. The repository method it calls has
        /// a different name from this one.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFarraialCheckOuts(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The result object is created before the try, so the catch block can mark this same
            // instance as failed and the single return below hands it back either way.
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The DataSet is passed through exactly as the repository returns it. No table,
                // column or row is checked or renamed at this layer.
                retorno.Data = _relatorioRepositorio.SelectRelatorioLorvofenCheckOuts(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // IdUsuario serves twice: as a filter argument to the query and as the user the
                // error entry is filed under. Only the stack trace and message of the exception
                // are kept, not its type or inner exception.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // The caller sees only this fixed text and Sucesso false. The exception detail
                // survives only in the error log written just above.
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Checklist analytical report used for maintenance. Pass-through to the repository with
        /// the same contract as the check-out report.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoCheckListCylalio(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Same create, try, log and return shape as the check-out report, so the failure
            // behaviour of the two methods is identical.
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // IdUsuarios is a separate array of user filters, distinct from the scalar
                // IdUsuario that identifies the caller and is used for logging. The two must not
                // be confused when changing the call.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoCheckListCylalio(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Wafer stock report with the same thirteen-argument contract and the same logging as the
        /// check-out report. Only the repository query it calls differs.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioEstoqueWaferCampanhaNatal2024(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEstoqueWaferCampanhaNatal2024(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Photo album execution report, same thirteen arguments as the check-out report. On
        /// failure, the message names the album report rather than the generic report text.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório album fotos!";
            }
            return retorno;
        }

        /// <summary>
        /// Facilities report. It has no IdCargo, so the argument list has twelve entries, with
        /// IdPromotor directly before the two dates. It logs failures under IdUsuario like the
        /// reports above.
        /// </summary>
        public Retorno<DataSet> SelectFacilitiesRealizadoSuperior(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectFacilitiesRealizadoSuperior(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório album fotos!";
            }
            return retorno;
        }
              

        /// <summary>
        /// Editable-form e-mail log query. It uses the same twelve arguments as the facilities
        /// report (no IdCargo) and forwards them in that order.
        /// </summary>
        public Retorno<DataSet> SelectFormularioEditavelLogEmail(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectFormularioEditavelLogEmail(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Agenda report with the twelve-argument filter set shared with the two methods above.
        /// Errors are logged and replaced by the generic report message.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAgendaAdvisor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAgendaAdvisor(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns typed DTOs instead of a DataSet. The filters are company, client and user
        /// arrays, a date range and one NumeroSolicitacao value. This method gives no special
        /// meaning to a zero number and forwards it as is.
        /// </summary>
        public Retorno<List<RelatorioSolicitacaoMaterialDTO>> SelectRelatorioSolicitacaoMaterial(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            Retorno<List<RelatorioSolicitacaoMaterialDTO>> retorno = new Retorno<List<RelatorioSolicitacaoMaterialDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSolicitacaoMaterial(IdEmpresa, IdUsuario, IdCliente, IdUsuarios, DataInicio, DataTermino, NumeroSolicitacao);
            }
            catch (Exception ex)
            {
                // The error entry is keyed by the caller's IdUsuario, not by anything in the
                // IdUsuarios filter array.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar solicitacao material!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes exactly the same seven arguments, in the same order, as
        /// SelectRelatorioSolicitacaoMaterial. It differs only in returning the repository's
        /// DataSet rather than a DTO list.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSolicitacaoMaterialExcel(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSolicitacaoMaterialExcel(IdEmpresa, IdUsuario, IdCliente, IdUsuarios, DataInicio, DataTermino, NumeroSolicitacao);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar solicitacao material!";
            }

            return retorno;
        }

        /// <summary>
        /// Item-level counterpart that returns a DTO list. Its failure message is the only one in
        /// this group that mentions items, so a caller can tell item failures apart from header
        /// failures.
        /// </summary>
        public Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> SelectRelatorioSolicitacaoMaterialItemWEB(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            Retorno<List<RelatorioSolicitacaoMaterialItemDTO>> retorno = new Retorno<List<RelatorioSolicitacaoMaterialItemDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSolicitacaoMaterialItemWEB(IdEmpresa, IdUsuario, IdCliente, IdUsuarios, DataInicio, DataTermino, NumeroSolicitacao);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar solicitacao material Item!";
            }

            return retorno;
        }

        /// <summary>
        /// DataSet form of the item query, with the same seven arguments. On failure it reports the
        /// same message as the non-item methods, not the item-specific one.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSolicitacaoMaterialItem(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSolicitacaoMaterialItem(IdEmpresa, IdUsuario, IdCliente, IdUsuarios, DataInicio, DataTermino, NumeroSolicitacao);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar solicitacao material!";
            }

            return retorno;
        }

        /// <summary>
        /// Point panel. The argument order starts with IdUsuario and then IdEmpresa, the reverse of
        /// the report methods above. Both are int, so a call with the two swapped compiles and
        /// passes the wrong ids. CaminhoImagem and the single Data date are forwarded untouched.
        /// </summary>
        public Retorno<List<PainelPontoDTO>> SelectPainelPonto(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, string CaminhoImagem, DateTime Data)
        {
            Retorno<List<PainelPontoDTO>> retorno = new Retorno<List<PainelPontoDTO>>();
            try
            {
                // The image path string goes to the repository as received. This method does not
                // check whether it is null or empty.
                retorno.Data = _relatorioRepositorio.SelectPainelPonto(IdUsuario, IdEmpresa, IdUsuarios, IdCargo, CaminhoImagem, Data);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel de ponto!";
            }
            return retorno;
        }

        /// <summary>
        /// Map version of the point panel. It adds CaminhoImagemPDV after CaminhoImagem. Both are
        /// strings, so their relative order must match the repository's parameters, or the two
        /// paths are silently exchanged.
        /// </summary>
        public Retorno<List<PainelPontoMapaDTO>> SelectPainelPontoMapa(int IdUsuario, int IdEmpresa, int[] IdUsuarios, int[] IdCargo, string CaminhoImagem, string CaminhoImagemPDV, DateTime Data)
        {
            Retorno<List<PainelPontoMapaDTO>> retorno = new Retorno<List<PainelPontoMapaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPainelPontoMapa(IdUsuario, IdEmpresa, IdUsuarios, IdCargo, CaminhoImagem, CaminhoImagemPDV, Data);
            }
            catch (Exception ex)
            {
                // Both panel methods log under IdUsuario and share one failure message, so the
                // text alone does not say which of them failed.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o painel de ponto!";
            }
            return retorno;
        }

        /// <summary>
        /// Mood report. It has no IdUsuario argument, and the catch neither binds nor logs the
        /// exception. Nothing about the cause reaches the caller or the error log, only Sucesso
        /// false and the message.
        /// </summary>
        public Retorno<DataSet> SelectHumorUsuario(int IdEmpresa, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectHumorUsuario(IdEmpresa, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar humor usuario!";
            }
            return retorno;
        }


        /// <summary>
        /// Access report filtered by users, banners, clients and roles over a date range. Failures
        /// are reported with a message but not logged.
        /// </summary>
        public Retorno<DataSet> SelectAcessosSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdBandeira, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The seven arguments are forwarded in declaration order, with the dates last.
                retorno.Data = _relatorioRepositorio.SelectAcessosSydezo(IdEmpresa, IdUsuarios, IdBandeira, IdCliente, IdCargo, DataInicio,DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório de acessos!";
            }
            return retorno;
        }

        /// <summary>
        /// Like SelectAcessosSydezo, with an extra IdRede filter placed before IdBandeira.
        /// </summary>
        public Retorno<DataSet> SelectAcessosPositivacaoSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAcessosPositivacaoSydezo(IdEmpresa, IdUsuarios, IdRede, IdBandeira, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                // This method shares its failure message with SelectAcessosSydezo, so the text is
                // the same whichever of the two access reports failed.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório de acessos!";
            }
            return retorno;
        }

        /// <summary>
        /// Result report. Unlike the access reports it takes a single IdBandeira value and four
        /// role flags before the client and user arrays. The four bools are positional, so their
        /// order must match the repository's, or roles are silently mixed up.
        /// </summary>
        public Retorno<DataSet> SelectResultadoSydezo(int IdEmpresa, int IdBandeira,bool Promotor, bool Vendedor, bool Gerente, bool Diretor, int[] IdCliente, int[] IdUsuarios)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectResultadoSydezo(IdEmpresa, IdBandeira, Promotor, Vendedor, Gerente, Diretor, IdCliente, IdUsuarios);
            }
            catch (Exception)
            {
                // The message reuses the access-report text even though this is the result query.
                // Callers comparing messages cannot tell the two apart.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório de acessos!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes only the company id and returns the banner DTO list used for campaigns. A failure
        /// also reports the access-report message.
        /// </summary>
        public Retorno<List<BandeiraDTO>> SelectBandeirasCampanhas(int IdEmpresa)
        {
            Retorno<List<BandeiraDTO>> retorno = new Retorno<List<BandeiraDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectBandeirasCampanhas(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório de acessos!";
            }
            return retorno;
        }

        /// <summary>
        /// Basket count report with the thirteen-argument contract of the check-out report. It is
        /// one of the methods that logs failures under IdUsuario.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoContagemCestos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoContagemCestos(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório de cestos!";
            }
            return retorno;
        }

        /// <summary>
        /// First of three dashboard task queries. Each takes company, one IdBandeira value and a
        /// single DataInicio with no end date, and returns FalitiesTarefasDashDTO items. The three
        /// differ only in which repository query they call.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefas(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRespostaFacilitiesCronogramaTarefas(IdEmpresa, IdBandeira,DataInicio);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }
        /// <summary>
        /// Period variant of the task dashboard. The arguments are identical to the method above,
        /// so any period handling happens in the repository query, not here.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(IdEmpresa, IdBandeira, DataInicio);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }
        /// <summary>
        /// General-task variant with the same three arguments and the same failure message as its
        /// two siblings.
        /// </summary>
        public Retorno<List<FalitiesTarefasDashDTO>> SelectRespostaFacilitiesCronogramaTarefasGerais(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            Retorno<List<FalitiesTarefasDashDTO>> retorno = new Retorno<List<FalitiesTarefasDashDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRespostaFacilitiesCronogramaTarefasGerais(IdEmpresa, IdBandeira, DataInicio);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }
        
        /// <summary>
        /// Schedule analytic report. It receives IdUsuario but does not log failures with it. The
        /// filter order is diretoria, regional, filial, promotor, users, cargo, client, then the
        /// dates. This order differs from the check-out family, so it is easy to misplace an array.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioCronogramaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioCronogramaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor,IdUsuarios,IdCargo,IdCliente, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// EPI analytic report with the schedule report's filters minus IdCargo, in the same
        /// relative order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioEPIAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino) 
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEPIAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// PDF form of the EPI report. It takes the same ten filters as the analytic version plus a
        /// path string appended last, which is forwarded unchanged.
        /// </summary>
        public Retorno<List<RelatorioEpiPdfDTO>> SelectRelatorioEpiPdf(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string CaminhoInsertImagemFuncionalidadeIndicador)
        {
            Retorno<List<RelatorioEpiPdfDTO>> retorno = new Retorno<List<RelatorioEpiPdfDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEpiPdf(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCliente, DataInicio, DataTermino, CaminhoInsertImagemFuncionalidadeIndicador);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }


        /// <summary>
        /// Photo book for schedules. The image path argument comes before the date range here,
        /// whereas in SelectRelatorioEpiPdf the path comes after the dates.
        /// </summary>
        public Retorno<List<BookFotosGenericoDTO>> SelectBookImagensCronograma(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, string CaminhoSelectImagemFuncionalidadeIndicador, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<BookFotosGenericoDTO>> retorno = new Retorno<List<BookFotosGenericoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectBookImagensCronograma(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCargo, IdCliente, CaminhoSelectImagemFuncionalidadeIndicador, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Course progress report filtered by hierarchy and users over a date range. There is no
        /// role or client filter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioProgressoCurso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioProgressoCurso(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios,DataInicio,DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// PDF variant with the same eight arguments as SelectRelatorioProgressoCurso. It returns
        /// DTOs instead of a DataSet.
        /// </summary>
        public Retorno<List<RelatorioProgressoCursoPDFDTO>> SelectRelatorioProgressoCursoPDF(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioProgressoCursoPDFDTO>> retorno = new Retorno<List<RelatorioProgressoCursoPDFDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioProgressoCursoPDF(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// IdRede follows IdBandeira here, the reverse of the order in
        /// SelectAcessosPositivacaoSydezo.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAtendimentoNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Twelve arguments are forwarded positionally. IdCargo sits before IdUsuarios
                // here, unlike the schedule report, where users come before cargo.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoAtendimentoNortalor(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Builds one DataSet per Nortalor evaluative or checklist form of the company, each from
        /// its own repository query.
        /// </summary>
        public Retorno<List<DataSet>> SelectRelatorioAnaliticoPesquisaNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // Each element of the returned list is a whole DataSet, one per matching form, rather
            // than one table per form inside a single DataSet.
            Retorno<List<DataSet>> retorno = new Retorno<List<DataSet>>();
            // Data starts as an empty list rather than null, so when the company has no forms of
            // either Nortalor type the caller gets an empty list, not a null.
            retorno.Data =new List<DataSet>();
            // The form list is fetched before the try block, so the catch below covers only the
            // loop, the per-form queries and the table renaming.
            List<FormularioDTO> Formularios = _formularioRepositorio.SelectFormularioPorIdEmpresa(IdEmpresa);
            try
            {
                // Each form yields at most one DataSet, and the results are added in the order the
                // repository returned the forms. A form whose type matches neither Nortalor type
                // adds nothing.
                foreach (FormularioDTO formulario in Formularios)
                {
                    // Evaluative forms go to the questionnaire query and checklist-point forms to
                    // the product query. Both queries receive the form's Id followed by the same
                    // filter arrays in the same order.
                    if (formulario.IdTipoFormulario == (int)ETipoFormulario.FormularioAvaliativoNortalor)
                    {
                        DataSet data = _relatorioRepositorio.SelectRelatorioAnaliticoPesquisaQuestionarioNortalor(IdEmpresa, IdUsuario, formulario.Id, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
                        // Renaming the first table to the form's name lets the caller tell the
                        // DataSets apart, for instance when each one becomes a separate sheet. The
                        // line relies on the query returning at least one table. If it returns
                        // none, or no DataSet, the resulting exception is caught below.
                        data.Tables[0].TableName = formulario.Nome;
                        retorno.Data.Add(data);
                    }
                    // A separate if rather than else-if, so both type checks run for every form.
                    // Each check compares against a distinct enum value, and the form's type can
                    // equal only one of them.
                    if(formulario.IdTipoFormulario == (int)ETipoFormulario.PontoChecklistNortalor)
                    {
                        DataSet data = _relatorioRepositorio.SelectRelatorioAnaliticoPesquisaProdutoNortalor(IdEmpresa, IdUsuario, formulario.Id, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
                        // The product query result gets the same renaming as the questionnaire
                        // result, so tables from both kinds of form are named after their forms.
                        data.Tables[0].TableName = formulario.Nome;
                        retorno.Data.Add(data);
                    }
                    
                }
            }
            catch (Exception)
            {
                // The list is not cleared here. On failure it keeps the DataSets already added for
                // earlier forms, so a caller that ignores Sucesso may see a partial set.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar relatório!";
            }
            return retorno;
        }


    }
    #endregion
}
