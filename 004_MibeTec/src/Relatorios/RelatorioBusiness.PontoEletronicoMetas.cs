/*
 * Serves report data by passing filters straight to the `_relatorioRepositorio` field and wrapping
 * the result in a Retorno. The reports cover time-clock records, goals, performance, agendas,
 * leads and photo albums. Every method follows one pattern: build an empty Retorno, assign Data
 * from one repository call inside a try, and on any exception set Sucesso to false with a fixed
 * message. Most catch blocks also record the stack trace and message through
 * ErroBusiness.IncluirErro, but several discard the exception. The repository field is the only
 * shared state, and no method depends on another having been called first.
 */
#region USING

using MibeTec.Erros;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.Base;
using QualeMex.PontoEletronico;
using QualeMex.Global;
using QualeMex.Relatorios;

#endregion


namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : MibeTec.Base.BaseBusiness<BaseDTO>
    {
        #region SELECT PONTO ELETRONICO LISTA SINTETICA

        /// <summary>
        /// Fetches the synthetic time-clock list for one company and period by handing the three
        /// arguments unchanged to the repository. No check is made here that DataInicio precedes
        /// DataTermino, so any range rule lives in the repository.
        /// </summary>
        public Retorno<List<PontoEletronicoUsuarioDTO>> SelectPontoEletronicoSintetico(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            // The Retorno is built before the try so that the same object can be returned on both
            // the success path and the caught-failure path.
            Retorno<List<PontoEletronicoUsuarioDTO>> retorno = new Retorno<List<PontoEletronicoUsuarioDTO>>();
            try
            {
                // Only the repository call sits inside the try, so any exception it raises ends up
                // in the catch below instead of reaching the caller.
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoSintetico(IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                // No user id is available here, so the error is recorded with a null first
                // argument and the company id appended to the message. With IdEmpresa 15 the
                // stored message ends in " - IdEmpresa15", because no space follows the label.
                new ErroBusiness().IncluirErro(null, exception.StackTrace, exception.Message + " - IdEmpresa" + IdEmpresa);
                retorno.Sucesso = false;
                // The caller receives only this fixed text; the stack trace and original message
                // go solely to the error record.
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            // On failure, Data is left as the freshly constructed Retorno had it, so callers
            // should test Sucesso before reading Data.
            return retorno;
        }

        #endregion

        #region SELECT PONTO ELETRONICO

        /// <summary>
        /// Uses the same wrapping as the synthetic list, but returns the repository's raw DataSet,
        /// with whatever tables it builds, for the text form of the same company and period.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoTxt(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoTxt(IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                // Logged the same way as the other company-scoped time-clock queries: null user,
                // and the company id tacked onto the message.
                new ErroBusiness().IncluirErro(null, exception.StackTrace, exception.Message + " - IdEmpresa" + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PONTO ELETRONICO AFDT

        /// <summary>
        /// Returns the repository DataSet for the AFDT variant. Its parameters, logging and failure
        /// message match the text version exactly, so a failure message alone does not show which
        /// of these queries failed.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoAFDT(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoAFDT(IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(null, exception.StackTrace, exception.Message + " - IdEmpresa" + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PONTO ELETRONICO ACJEF

        /// <summary>
        /// ACJEF counterpart of the two DataSet queries above; all of its content comes from the
        /// repository, and its failure handling is identical.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoACJEF(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoACJEF(IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(null, exception.StackTrace, exception.Message + " - IdEmpresa" + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PONTO ELETRONICO DETALHE

        /// <summary>
        /// Returns per-user detail of time-clock entries over a period. Unlike the company-scoped
        /// methods above, a failure is logged against IdUsuario with the plain exception message.
        /// </summary>
        public Retorno<List<PontoEletronicoUsuarioDetalheDTO>> SelectPontoEletronico(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PontoEletronicoUsuarioDetalheDTO>> retorno = new Retorno<List<PontoEletronicoUsuarioDetalheDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronico(IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                // The user id passed here attributes the error record; nothing about the date
                // range is added to the logged message.
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PONTO ELETRONICO IMAGEM DETALHE

        /// <summary>
        /// IdUsuario is not sent to the repository and only attributes a logged error. The
        /// repository receives IdDeslocamento and CaminhoImagem exactly as given, so any path
        /// validation happens there.
        /// </summary>
        public Retorno<PontoEletronicoDetalheDTO> SelectPontoEletronicoDetalhe(int IdUsuario, int IdDeslocamento, string CaminhoImagem)
        {
            Retorno<PontoEletronicoDetalheDTO> retorno = new Retorno<PontoEletronicoDetalheDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoDetalhe(IdDeslocamento, CaminhoImagem);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }

        #endregion

        #region SELECT AVALIACAO CHECK-IN PDV

        /// <summary>
        /// Here too IdUsuario is used only for error logging; the lookup itself is keyed by
        /// IdAvaliacaoCliente and IdEmpresa.
        /// </summary>
        public Retorno<CheckInPDVDTO> SelectAvaliacaoCheckInPDV(int IdAvaliacaoCliente, int IdUsuario, int IdEmpresa)
        {
            Retorno<CheckInPDVDTO> retorno = new Retorno<CheckInPDVDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoCheckInPDV(IdAvaliacaoCliente, IdEmpresa);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Check-In PDV!";
            }
            return retorno;
        }

        #endregion

        #region SELECT TIPO DE RELATORIO

        /// <summary>
        /// Lists report types for a company and functionality. IdUsuario again serves only to
        /// attribute a logged failure and does not filter the result.
        /// </summary>
        public Retorno<List<RelatorioEmpresaDTO>> SelectRelatorioEmpresa(int IdEmpresa, int IdUsuario, int IdFuncionalidade)
        {
            Retorno<List<RelatorioEmpresaDTO>> retorno = new Retorno<List<RelatorioEmpresaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEmpresa(IdEmpresa, IdFuncionalidade);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Tipos de Relatório!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO HISTORICO CHAMADAS

        /// <summary>
        /// Forwards all four filter arrays and both dates unchanged, and here IdUsuario goes to the
        /// repository as well as to the error log. Whether a null or empty array means "no filter"
        /// is decided by the repository, not here.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioHistoricoChamadas(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioHistoricoChamadas(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar histórico de chamadas!";
            }
            return retorno;
        }

        #endregion

        #region SELECT VISITAS

        /// <summary>
        /// Visits report filtered by branch, promoter and position arrays plus a date range. Its
        /// failure path differs from most methods in this file.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioVisitas(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioVisitas(IdEmpresa, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                // The exception is discarded without calling ErroBusiness, so a failure leaves no
                // error record and the caller sees only Sucesso false and this message.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Visitas!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO META INDICADOR

        /// <summary>
        /// Goal-indicator report for a user and a client; the list comes straight from the
        /// repository with no filtering or ordering applied here.
        /// </summary>
        public Retorno<List<RelatorioMetaIndicadorDTO>> SelectRelatorioMetaIndicador(int IdUsuario, int IdCliente)
        {
            Retorno<List<RelatorioMetaIndicadorDTO>> retorno = new Retorno<List<RelatorioMetaIndicadorDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioMetaIndicador(IdUsuario, IdCliente);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de meta!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO META INDICADOR SINTETICO

        /// <summary>
        /// Synthetic form of the goal-indicator report, keyed by evaluation rather than client,
        /// with the same logging and failure handling as the detailed form.
        /// </summary>
        public Retorno<List<RelatorioMetaIndicadorDTO>> SelectRelatorioMetaIndicadorSintetico(int IdUsuario, int IdAvaliacao)
        {
            Retorno<List<RelatorioMetaIndicadorDTO>> retorno = new Retorno<List<RelatorioMetaIndicadorDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioMetaIndicadorSintetico(IdUsuario, IdAvaliacao);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de meta sintético!";
            }
            return retorno;
        }

        #endregion

        #region SELECT META INDICADOR SINTERIO USUARIO

        /// <summary>
        /// Returns synthetic goal indicators for a single user; IdUsuario is both the query key and
        /// the id the error is logged against.
        /// </summary>
        public Retorno<List<MetaIndicadorSinteticoUsuarioDTO>> SelectMetaIndicadorSinteticoUsuario(int IdUsuario)
        {
            Retorno<List<MetaIndicadorSinteticoUsuarioDTO>> retorno = new Retorno<List<MetaIndicadorSinteticoUsuarioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectMetaIndicadorSinteticoUsuario(IdUsuario);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de meta usuário sintético!";
            }
            return retorno;
        }

        #endregion

        #region SELECT META INDICADOR SINTERIO HIERARQUIA

        /// <summary>
        /// Returns the same DTO with the same failure message as the single-user method, but the
        /// repository also receives IdEmpresa. A logged failure therefore cannot be traced to one
        /// of the two by its message.
        /// </summary>
        public Retorno<List<MetaIndicadorSinteticoUsuarioDTO>> SelectMetaIndicadorSinteticoHierarquiaUsuario(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<MetaIndicadorSinteticoUsuarioDTO>> retorno = new Retorno<List<MetaIndicadorSinteticoUsuarioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectMetaIndicadorSinteticoHierarquiaUsuario(IdUsuario, IdEmpresa);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de meta usuário sintético!";
            }
            return retorno;
        }
        #endregion

        #region SELECT CALCULO META

        /// <summary>
        /// Goal-calculation report for a user, returned exactly as the repository builds it.
        /// </summary>
        public Retorno<List<RelatorioCalculoMetaDTO>> SelectCalculoMeta(int IdUsuario)
        {
            Retorno<List<RelatorioCalculoMetaDTO>> retorno = new Retorno<List<RelatorioCalculoMetaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCalculoMeta(IdUsuario);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório calculo meta!";
            }
            return retorno;
        }

        #endregion

        #region SELECT CALCULO META SINTETICO

        /// <summary>
        /// Synthetic goal calculation; it shares its failure message with the detailed calculation
        /// above, so the caller cannot tell from the message which of the two failed.
        /// </summary>
        public Retorno<List<CalculoMetaSinteticoDTO>> SelectCalculoMetaSintetico(int IdUsuario)
        {
            Retorno<List<CalculoMetaSinteticoDTO>> retorno = new Retorno<List<CalculoMetaSinteticoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCalculoMetaSintetico(IdUsuario);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório calculo meta!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PERFORMANCE USUARIO EMPRESA

        /// <summary>
        /// Performance per user within a company on a reference date. Failures are not logged,
        /// leaving only the flag and the message.
        /// </summary>
        public Retorno<List<RelatorioDetalhePesquisaDTO>> SelectPerformanceUsuarioEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioDetalhePesquisaDTO>> retorno = new Retorno<List<RelatorioDetalhePesquisaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPerformanceUsuarioEmpresa(IdEmpresa, IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Performance!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PERFORMANCE USUARIO DETALHE CLIENTE

        /// <summary>
        /// Performance detail by client, which adds an empty-result check on top of the plain
        /// forwarding.
        /// </summary>
        public Retorno<List<SelectPerformanceUsuarioDetalheDTO>> SelectPerformanceUsuarioDetalhe(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<SelectPerformanceUsuarioDetalheDTO>> retorno = new Retorno<List<SelectPerformanceUsuarioDetalheDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPerformanceUsuarioDetalhe(IdEmpresa, IdUsuario, DataReferencia);

                // An empty list still counts as a normal result: Sucesso is untouched and only
                // Mensagem gets a note. Callers must therefore inspect the list or the message,
                // not the flag, to detect "no data". If the repository returned null, this Count
                // access would throw and the catch would report it as a failure.
                if (retorno.Data.Count == 0)
                {
                    retorno.Mensagem = "Não há detalhes";
                }
            }
            catch (Exception)
            {
                // Not logged. Any exception from the repository call or from the Count check lands
                // here and replaces Mensagem with this text.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Performance Cliente!";
            }
            return retorno;
        }

        #endregion

        #region SELECT AGENDA GERAL

        /// <summary>
        /// General agenda report with twelve int[] filters and a date range, forwarded in
        /// declaration order. IdUsuario is both passed on and used for error logging.
        /// </summary>
        public Retorno<DataSet> SelectAgendaGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, 
            int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,
            int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Argument order mirrors the parameter list one for one. Because every filter is
                // int[], the compiler would not catch a swap between two of them, so any edit must
                // keep this call aligned with the repository signature.
                retorno.Data = _relatorioRepositorio.SelectAgendaGeral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor,
                    IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdRede, IdBandeira, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                // This failure message is shared with the consolidated agenda below, so only the
                // logged stack trace tells the two apart.
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa PDV!";
            }
            return retorno;
        }

        #endregion

        #region SELECT AGENDA GERAL CONSOLIDADO

        /// <summary>
        /// Consolidated agenda: it takes the same filters as the general agenda except IdCargo,
        /// giving eleven arrays forwarded in the same relative order.
        /// </summary>
        public Retorno<DataSet> SelectAgendaGeralConsolidado(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor,
            int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAgendaGeralConsolidado(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor,
                    IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdRede, IdBandeira, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa PDV!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO ADERENCIA DE PESQUISAS REALIZADO

        /// <summary>
        /// Survey adherence list by branch and period. As with the performance detail, an empty
        /// list is reported through Mensagem while Sucesso stays unchanged.
        /// </summary>
        public Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> SelectAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> retorno = new Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAderenciaPesquisasReal(IdEmpresa, IdUsuario, IdFilial, DataInicio, DataTermino);

                // Same empty-result rule: a zero-count list is returned as data together with the
                // note "Não há detalhes".
                if (retorno.Data.Count == 0)
                {
                    retorno.Mensagem = "Não há detalhes";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Aderencia de Pesquisa Realizado!";
            }
            return retorno;
        }

        #endregion

        #region EXTRAIR RELATORIO ADERENCIA DE PESQUISAS REALIZADO

        /// <summary>
        /// DataSet form of the same adherence query, used for extraction. No empty-result note is
        /// set here, and failures are not logged.
        /// </summary>
        public Retorno<DataSet> ExtrairAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.ExtrairAderenciaPesquisasReal(IdEmpresa, IdUsuario, IdFilial, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Aderencia de Pesquisa Realizado!";
            }
            return retorno;
        }

        #endregion

        #region SELECT APONTAMENTO PONTO ELETRONICO

        /// <summary>
        /// Time-clock entries filtered by branch and promoter arrays over a period; failures are
        /// logged against IdUsuario, which is also forwarded to the repository.
        /// </summary>
        public Retorno<DataSet> SelectApontamentosPontoEletronico(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectApontamentosPontoEletronico(IdEmpresa, IdUsuario, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório ponto eletrônico!";
            }
            return retorno;
        }

        #endregion

        #region SELECT PERFORMANCE HIERARQUIA EMPRESA

        /// <summary>
        /// Hierarchy version of the company performance report. It has the same DTO, parameters and
        /// failure message as the per-user version, and it is likewise not logged.
        /// </summary>
        public Retorno<List<RelatorioDetalhePesquisaDTO>> SelectPerformanceHierarquiaEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioDetalhePesquisaDTO>> retorno = new Retorno<List<RelatorioDetalhePesquisaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPerformanceHierarquiaEmpresa(IdEmpresa, IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Performance!";
            }
            return retorno;
        }

        #endregion
        /// <summary>
        /// Retorna o check in avaliação por Id
        /// </summary>
        /// <param name="IdCheckFuncionalidade"></param>
        /// <returns></returns>
        public Retorno<CheckFuncionalidadeClienteDTO> SelectCheckFuncionalidadePorId(int IdEmpresa, int IdUsuario, int IdCheckFuncionalidade)
        {
            // IdUsuario is not passed to the repository: the lookup uses IdEmpresa and
            // IdCheckFuncionalidade, and IdUsuario only attributes a logged error.
            Retorno<CheckFuncionalidadeClienteDTO> retorno = new Retorno<CheckFuncionalidadeClienteDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectCheckFuncionalidadePorId(IdEmpresa, IdCheckFuncionalidade);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar a localização!";
            }
            return retorno;
        }

        #region SELECT RELATORIO LEAD

        /// <summary>
        /// Lead report with a free-text CampoBusca plus five filter arrays. The string is forwarded
        /// as is, so trimming and null or empty handling belong to the repository.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca, int[] IdTipoFaseLead, int[] IdTipoOrigemLead,
            int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioLead(IdEmpresa, IdUsuario, IdTipoCargo, CampoBusca, IdTipoFaseLead, IdTipoOrigemLead,
                    IdResponsavel, IdTipoOpcaoLead, IdTipoProdutoLead, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório lead!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO META APURACAO

        /// <summary>
        /// Goal assessment list for a user and a reference date; a failure is not logged and leaves
        /// only the flag and message.
        /// </summary>
        public Retorno<List<MetaApuracaoDTO>> SelectMetaApuracao(int IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<MetaApuracaoDTO>> retorno = new Retorno<List<MetaApuracaoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectMetaApuracao(IdUsuario, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório meta apuração!";
            }
            return retorno;
        }

        #endregion

        #region SELECT RELATORIO META CLIENTES

        /// <summary>
        /// Goal-per-client list for a user; like the method above, its failure path records nothing
        /// through ErroBusiness.
        /// </summary>
        public Retorno<List<SelectMetaClientesDTO>> SelectMetaClientes(int IdUsuario)
        {
            Retorno<List<SelectMetaClientesDTO>> retorno = new Retorno<List<SelectMetaClientesDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectMetaClientes(IdUsuario);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório meta clientes!";
            }
            return retorno;
        }

        #endregion
        #region SELECT DE USUARIO CLIENTE AGENDA EFETIVIDADE

        /// <summary>
        /// Agenda effectiveness per user and client for a period. On failure the message is the
        /// generic "Ocorreu um erro ao carregar!" rather than a report-specific one.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaEfetividadeDTO>> SelectUsuarioClienteAgendaEfetividade(int IdEmpresa, int IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaEfetividadeDTO>> retorno = new Retorno<List<RelatorioUsuarioClienteAgendaEfetividadeDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioClienteAgendaEfetividade(IdEmpresa, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }
        #endregion

        #region SELECT APROVAR AGENDA JUSTIFICATIVA

        /// <summary>
        /// Has the same shape and the same generic failure message as the effectiveness method, for
        /// the agenda-justification approval list. A caller can tell which one failed only by which
        /// method it called.
        /// </summary>
        public Retorno<List<RelatorioAprovarJustificativaDTO>> SelectAprovarAgendaJustificativa(int IdEmpresa, int IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            Retorno<List<RelatorioAprovarJustificativaDTO>> retorno = new Retorno<List<RelatorioAprovarJustificativaDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAprovarAgendaJustificativa(IdEmpresa, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }
        #endregion
        #region SELECT RELATORIO ANALITICO ALBUM FOTOS

        /// <summary>
        /// Photo-album analytic report with eight hierarchy filter arrays and a date range, all
        /// forwarded in declaration order.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAlbumFotos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor,
            int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoAlbumFotos(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor,
                    IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório album fotos!";
            }
            return retorno;
        }
        #endregion

        #region SELECT RELATORIO ANALITICO INVENTARIO ALBUM FOTOS SELSARA

        /// <summary>
        /// Takes the same eight hierarchy filters as the album report plus IdCargo, and uses the
        /// same failure message, so only the logged stack trace distinguishes a failure here from
        /// one in the album report.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor,
            int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor,
                    IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception exception)
            {
                new ErroBusiness().IncluirErro(IdUsuario, exception.StackTrace, exception.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório album fotos!";
            }
            return retorno;
        }

        #endregion
    }
}
