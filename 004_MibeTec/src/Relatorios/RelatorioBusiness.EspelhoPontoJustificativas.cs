/*
 * Exposes report and time-sheet queries of the partial RelatorioBusiness class as thin wrappers
 * over the shared _relatorioRepositorio field, each returning a Retorno envelope instead of
 * throwing. Every method builds a fresh Retorno and assigns the repository result to Data inside a
 * try block. On any exception it sets Sucesso to false and a fixed Portuguese message, leaving
 * Data unassigned. Eighteen of the thirty-one methods first pass the exception's stack trace and
 * message to a new ErroBusiness through IncluirErro, while the rest drop the exception detail. No
 * method checks its arguments, so null arrays, inverted date ranges or unknown ids reach the
 * repository unchanged.
 */
using MibeTec.Base;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.RelogioPontos;
using MibeTec.Erros;
using QualeMex.Relatorios;
using QualeMex.PontoEletronico;

namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Returns the edit mirror rows for the users in IdUsuario at DataReferencia. The array and
        /// date go to the repository as given, so an empty or null array is handled there, not
        /// here.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPonto(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> retorno = new Retorno<List<RelatorioEspelhoEdicaoPontoDTO>>();
            try
            {
                // Data is assigned only when the repository call returns. If it throws, the
                // assignment never happens and Data keeps the value the new Retorno started with.
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicaoPonto(IdEmpresa, IdUsuario, DataReferencia);
            }
            catch (Exception ex)
            {
                // The failure is reported only through Sucesso and this fixed text, and the
                // exception is neither logged nor rethrown. The caller cannot tell one kind of
                // failure from another.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Detail view for one user. IdUsuario comes before IdEmpresa here, the reverse of the list
        /// method above, and both are int, so swapped arguments compile without any error.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> retorno = new Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>>();
            try
            {
                // Arguments are passed positionally, so the repository method shares the
                // IdUsuario-then-IdEmpresa order.
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicaoPontoDetalhe(IdUsuario, IdEmpresa, DataReferencia);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Calls the same repository method as SelectRelatorioEspelhoEdicaoPonto with the same
        /// arguments, so both public names return identical data and any change to that repository
        /// query affects both.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPontoEletronico(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> retorno = new Retorno<List<RelatorioEspelhoEdicaoPontoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicaoPonto(IdEmpresa, IdUsuario, DataReferencia);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Like SelectRelatorioEspelhoEdicaoPontoDetalhe, this delegates to the same detail query,
        /// so the two stay in lockstep. The IdUsuario-first order applies here as well.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> retorno = new Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicaoPontoDetalhe(IdUsuario, IdEmpresa, DataReferencia);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a single LocalIntermediarioDTO chosen by three ids rather than a list. Whatever
        /// the repository yields for an unmatched combination becomes Data, so callers check both
        /// Sucesso and Data.
        /// </summary>
        public Retorno<LocalIntermediarioDTO> SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento)
        {
            Retorno<LocalIntermediarioDTO> retorno = new Retorno<LocalIntermediarioDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicao(IdDeslocamento, IdTipoLocalIntermediario, IdTipoApontamento);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Looks up one RelogioPontoDTO by its id. As with the other single-item wrappers, Data is
        /// exactly what the repository returns.
        /// </summary>
        public Retorno<RelogioPontoDTO> SelectRelatorioEspelhoEdicaoRelogioPonto(Int32 idRelogioPonto)
        {
            Retorno<RelogioPontoDTO> retorno = new Retorno<RelogioPontoDTO>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioEspelhoEdicaoRelogioPonto(idRelogioPonto);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Both guid and data are strings handed straight to the repository, with no parsing or
        /// format check here. Any exception the repository raises for them becomes Sucesso false
        /// with the generic message.
        /// </summary>
        public Retorno<List<RelogioPontoDTO>> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario)
        {
            Retorno<List<RelogioPontoDTO>> retorno = new Retorno<List<RelogioPontoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelogioPontoPorUsuarioDia(guid, data, idUsuario);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Filters by company plus arrays of branch, promoter and client ids over the DataInicio to
        /// DataTermino range. The range is not checked, so DataInicio after DataTermino goes to the
        /// repository as is.
        /// </summary>
        public Retorno<List<EspelhoPontoDTO>> SelectEspelhoPonto(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EspelhoPontoDTO>> retorno = new Retorno<List<EspelhoPontoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEspelhoPonto(IdEmpresa, IdFilial, IdPromotor, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Same filters as SelectEspelhoPonto, but returns an untyped DataSet instead of a DTO
        /// list. Callers read its columns by name, so a column change in the repository is not
        /// caught at compile time.
        /// </summary>
        public Retorno<DataSet> SelectEspelhoPontoExcel(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEspelhoPontoExcel(IdEmpresa, IdFilial, IdPromotor, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Narrower than SelectEspelhoPonto: it takes a single IdUsuario instead of the filter
        /// arrays and still returns EspelhoPontoDTO rows.
        /// </summary>
        public Retorno<List<EspelhoPontoDTO>> SelectEspelhoPontoPDF(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EspelhoPontoDTO>> retorno = new Retorno<List<EspelhoPontoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEspelhoPontoPDF(IdEmpresa, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the wrappers above, this one records the failure through ErroBusiness. It passes
        /// IdEmpresa, not a user id, as the first IncluirErro argument.
        /// </summary>
        public Retorno<List<RetornoAvaliacaoDTO>> SelectRetornoAvaliacao(int IdEmpresa, int IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoAvaliacaoDTO>> retorno = new Retorno<List<RetornoAvaliacaoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRetornoAvaliacao(IdEmpresa, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logging runs before Sucesso is set. If IncluirErro itself throws, that exception
                // leaves the method and no Retorno is returned.
                new ErroBusiness().IncluirErro(IdEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // The capitalised Relatório here differs from most other messages, so callers
                // should branch on Sucesso rather than compare Mensagem text.
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Follows the same pattern as SelectRetornoAvaliacao, including passing IdEmpresa as the
        /// IncluirErro argument.
        /// </summary>
        public Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavel(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoFormularioEditavelDTO>> retorno = new Retorno<List<RetornoFormularioEditavelDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRetornoFormularioEditavel(IdEmpresa, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdEmpresa, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// From this method to the end of the class, every logging wrapper passes IdUsuario as the
        /// first IncluirErro argument, where the two methods above passed IdEmpresa. Decide which
        /// id a new method should use before copying either pattern.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioJustificativa(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // The four filter arrays are forwarded in their declared order. IdUsuario and
                // IdEmpresa are both int, so their positions must stay matched with the repository
                // signature.
                retorno.Data = _relatorioRepositorio.SelectRelatorioJustificativa(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns typed DTOs for agenda justifications, filtered by IdCliente where
        /// SelectRelatorioJustificativa uses IdDiretoria. The Int32 spelling is the same type as
        /// int.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioClienteAgendaJustificativa(Int32 IdUsuario, Int32 IdEmpresa, Int32[] IdCliente, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> retorno = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioClienteAgendaJustificativa(IdUsuario, IdEmpresa, IdCliente, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes only user ids and a date range, with no company id, and does not log failures. An
        /// error here leaves no trace beyond Sucesso and Mensagem.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> SelectUsuarioClienteAgendaJustificativaCliente(Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> retorno = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioClienteAgendaJustificativaCliente(IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Mes and Ano are plain integers passed through without range checks, so values such as
        /// month 0 or 13 reach the repository unchanged.
        /// </summary>
        public Retorno<List<SelectLicencaPorEmpresaDTO>> SelectLicencaPorEmpresa(Int32 IdEmpresa, Int32 Mes, Int32 Ano)
        {
            Retorno<List<SelectLicencaPorEmpresaDTO>> retorno = new Retorno<List<SelectLicencaPorEmpresaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectLicencaPorEmpresa(IdEmpresa, Mes, Ano);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes the same filter set as SelectUsuarioClienteAgendaJustificativa but returns
        /// RelatorioAprovarJustificativaDTO rows.
        /// </summary>
        public Retorno<List<RelatorioAprovarJustificativaDTO>> SelectAprovarClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAprovarJustificativaDTO>> retorno = new Retorno<List<RelatorioAprovarJustificativaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAprovarClienteAgendaJustificativa(IdUsuario, IdEmpresa, IdCliente, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// The location filter is string[] IdLocais instead of an int array, and the ids are
        /// forwarded as text without conversion. Otherwise it matches the client agenda query and
        /// reuses its DTO.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioCronogramaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> retorno = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioCronogramaJustificativa(IdUsuario, IdEmpresa, IdLocais, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Counterpart of SelectUsuarioClienteAgendaJustificativaCliente for the schedule queries:
        /// it takes only user ids and dates and does no error logging.
        /// </summary>
        public Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> SelectUsuarioCronogramaAgendaJustificativaTarefa(Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> retorno = new Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioCronogramaAgendaJustificativaTarefa(IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Mirrors SelectAprovarClienteAgendaJustificativa, but takes string location ids and
        /// returns its own RelatorioAprovarJustificativaCronogramaDTO result.
        /// </summary>
        public Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> SelectAprovarCronogramaAgendaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> retorno = new Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectAprovarCronogramaAgendaJustificativa(IdUsuario, IdEmpresa, IdLocais, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a DataSet from the four filter arrays and the date range, and logs under
        /// IdUsuario on failure.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSincronismo(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSincronismo(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Adds an IdCargo filter to the usual set, placed after IdPromotor both in the signature
        /// and in the repository call.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPontoEletronicoAnalitico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioPontoEletronicoAnalitico(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Same as SelectRelatorioPontoEletronicoAnalitico without the IdCargo filter.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPontoEletronicoAnaliticoWeb(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioPontoEletronicoAnaliticoWeb(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a list of LocalIntermediarioDTO for one user and period, where
        /// SelectRelatorioEspelhoEdicao returns a single instance.
        /// </summary>
        public Retorno<List<LocalIntermediarioDTO>> SelectDetalhePontoEletronico(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LocalIntermediarioDTO>> retorno = new Retorno<List<LocalIntermediarioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectDetalhePontoEletronico(IdUsuario, IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes ten parameters, including IdUsuarios, IdCargo and IdCliente arrays, with a single
        /// DataReferencia date instead of a range.
        /// </summary>
        public Retorno<List<EspelhoPontoEletronicoDTO>> SelectEspelhoPontoEletronico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataReferencia)
        {
            Retorno<List<EspelhoPontoEletronicoDTO>> retorno = new Retorno<List<EspelhoPontoEletronicoDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEspelhoPontoEletronico(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo, IdUsuarios, IdCliente, DataReferencia);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // The message names the time mirror instead of using the generic report wording.
                retorno.Mensagem = "erro ao retornar espelho de ponto!";
            }
            return retorno;
        }

        /// <summary>
        /// IdEmpresa comes before IdUsuario here, the reverse of the neighbouring methods. The
        /// repository call keeps that order, and IncluirErro still receives IdUsuario.
        /// </summary>
        public Retorno<DataSet> RelatorioAnaliticoCheckListDeVisita(Int32 IdEmpresa, Int32 IdUsuario, Int32[] IdDiretoria, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.RelatorioAnaliticoCheckListDeVisita(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Check-List de Visita.";
            }
            return retorno;
        }

        /// <summary>
        /// Works over a DataInicio to DataTermino range instead of the single reference date of
        /// SelectEspelhoPontoEletronico, and returns totals DTOs. Arguments go to the repository in
        /// their declared order.
        /// </summary>
        public Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> SelectEspelhoPontoEletronicoV3(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> retorno = new Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectEspelhoPontoEletronicoV3(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar espelho de ponto!";
            }
            return retorno;
        }

        /// <summary>
        /// The failure text mentions report types, the same wording as SelectTipoRelatorio and
        /// SelectRelatorioSaidaProdutos, so Mensagem alone does not show which call failed.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioUsabilidade(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioUsabilidade(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Adds category, subcategory and product arrays after the promoter filter, for eleven
        /// parameters in all, each forwarded by position.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSaidaProdutos(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCategoria, int[] IdSubCategoria, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioSaidaProdutos(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCategoria, IdSubCategoria, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// IdUsuario is not sent to the repository, so the list depends only on IdEmpresa.
        /// IdUsuario is used only as the IncluirErro argument on failure.
        /// </summary>
        public Retorno<List<TipoRelatorioDTO>> SelectTipoRelatorio(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<TipoRelatorioDTO>> retorno = new Retorno<List<TipoRelatorioDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectTipoRelatorio(IdEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return retorno;
        }

        /// <summary>
        /// Per-user, per-period query returning PontoEletronicoPDFDTO rows. Its failure message
        /// refers to the time report.
        /// </summary>
        public Retorno<List<PontoEletronicoPDFDTO>> SelectPontoEletronicoPDF(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PontoEletronicoPDFDTO>> retorno = new Retorno<List<PontoEletronicoPDFDTO>>();
            try
            {
                retorno.Data = _relatorioRepositorio.SelectPontoEletronicoPDF(IdUsuario, IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }
            return retorno;
        }
    }
}
