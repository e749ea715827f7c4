/*
 * Exposes reporting queries on the service by handing each call to a new RelatorioBusiness and
 * repackaging its Retorno result for the caller. Each method follows the same path. It builds an
 * empty Retorno of the matching type and invokes the business method with the arguments unchanged
 * and in the same order. It then copies only Data when Sucesso is true, or only Sucesso and
 * Mensagem when it is false. An exception thrown while creating the business object or running the
 * query becomes Sucesso = false with a fixed message. No state is shared between calls, so the
 * methods can be invoked in any order.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.Data;
using System.ServiceModel;
using ZenraVel.Retornos;
using QualeMex;
using MibeTec.Relatorios;
using QualeMex.Relatorios;
using QualeMex.PontoEletronico;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        /// <summary>
        /// Returns the analytic score dataset for the given filters. The twelve parameters go to
        /// the business layer untouched, so any handling of null or empty filter arrays happens
        /// there. IdEmpresa comes before IdUsuario, matching the business signature.
        /// </summary>
        public Retorno<DataSet> SelectPDVIdealClienteNota(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // A new instance per call keeps anything from a previous call out of this result.
            // Fields not assigned below keep whatever defaults Retorno gives them.
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                // The business result is not returned directly. Only selected fields are copied
                // across, so this layer decides what reaches the caller.
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectPDVIdealClienteNota(IdEmpresa, IdUsuario,  IdCargo, IdRegional, IdFilial, IdSuperior, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);

                // On success only Data is copied. Sucesso stays at the new Retorno's default, and
                // any Mensagem the business layer set is dropped.
                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    // On failure Data is left unset, so the caller gets the business message with
                    // no partial data. For example, a business result of Sucesso false and
                    // Mensagem "X" reaches the caller as Sucesso false and Mensagem "X", with Data
                    // at its default.
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                // The caught exception is discarded, so its type and stack trace do not reach the
                // caller. The caller only learns that the call failed, through this fixed message.
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Relatório nota pdv ideal Analitico";
            }

            return ret;
        }

        /// <summary>
        /// Consolidated counterpart of SelectPDVIdealClienteNota, with the same twelve parameters
        /// in the same order. Only the business method called differs. Success, failure and
        /// exceptions are wrapped the same way.
        /// </summary>
        public Retorno<DataSet> SelectPDVIdealClienteNotaConsolidado(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectPDVIdealClienteNotaConsolidado(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdSuperior, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Relatório nota pdv ideal Analitico";
            }

            return ret;
        }

        /// <summary>
        /// Takes an array of user ids but a single reference date, and returns DTO rows instead of
        /// a DataSet. An empty list returned with Sucesso true is passed through as Data and is not
        /// treated as a failure.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPonto(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> ret = new Retorno<List<RelatorioEspelhoEdicaoPontoDTO>>();
            try
            {
                // IdEmpresa leads here, while the matching detail method below takes IdUsuario
                // first. Keep each call's order aligned with its own business signature.
                Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> ret2 = new RelatorioBusiness().SelectRelatorioEspelhoEdicaoPonto(IdEmpresa, IdUsuario, DataReferencia);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Detail view for one user, with IdUsuario as a single int placed before IdEmpresa. This
        /// is the reverse of SelectRelatorioEspelhoEdicaoPonto, so callers moving between the
        /// summary and the detail call must swap the first two arguments.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> ret = new Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>>();
            try
            {
                Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> ret2 = new RelatorioBusiness().SelectRelatorioEspelhoEdicaoPontoDetalhe(IdUsuario, IdEmpresa, DataReferencia);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Calls the same business method, SelectRelatorioEspelhoEdicaoPonto, with the same
        /// arguments as the SelectRelatorioEspelhoEdicaoPonto operation above. For equal inputs,
        /// both service operations return the same data and messages.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> SelectRelatorioEspelhoEdicaoPontoEletronico(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> ret = new Retorno<List<RelatorioEspelhoEdicaoPontoDTO>>();
            try
            {
                // The business call here names the non-Eletronico method, so any change to that
                // business method affects both service operations at once.
                Retorno<List<RelatorioEspelhoEdicaoPontoDTO>> ret2 = new RelatorioBusiness().SelectRelatorioEspelhoEdicaoPonto(IdEmpresa, IdUsuario, DataReferencia);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Likewise forwards to the same SelectRelatorioEspelhoEdicaoPontoDetalhe business call as
        /// the non-Eletronico detail method, keeping IdUsuario ahead of IdEmpresa.
        /// </summary>
        public Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> ret = new Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>>();
            try
            {
                Retorno<List<RelatorioEspelhoEdicaoPontoDetalheDTO>> ret2 = new RelatorioBusiness().SelectRelatorioEspelhoEdicaoPontoDetalhe(IdUsuario, IdEmpresa, DataReferencia);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Filters by branch, promoter and client arrays over a date range. The range bounds are
        /// passed as given, so inclusivity, and what happens when DataTermino precedes DataInicio,
        /// are decided by the business layer.
        /// </summary>
        public Retorno<List<EspelhoPontoDTO>> SelectEspelhoPonto(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EspelhoPontoDTO>> ret = new Retorno<List<EspelhoPontoDTO>>();
            try
            {
                Retorno<List<EspelhoPontoDTO>> ret2 = new RelatorioBusiness().SelectEspelhoPonto(IdEmpresa, IdFilial, IdPromotor, IdCliente, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Takes exactly the same parameters as SelectEspelhoPonto, argument for argument. It
        /// differs only in calling SelectEspelhoPontoExcel and returning a DataSet instead of a DTO
        /// list.
        /// </summary>
        public Retorno<DataSet> SelectEspelhoPontoExcel(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectEspelhoPontoExcel(IdEmpresa, IdFilial, IdPromotor, IdCliente, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Per-user variant returning the same EspelhoPontoDTO list type as SelectEspelhoPonto. It
        /// is filtered by one IdUsuario instead of branch, promoter and client arrays.
        /// </summary>
        public Retorno<List<EspelhoPontoDTO>> SelectEspelhoPontoPDF(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EspelhoPontoDTO>> ret = new Retorno<List<EspelhoPontoDTO>>();
            try
            {
                // IdUsuario is a single value here, so one call covers one user over the range.
                // Several users need several calls.
                Retorno<List<EspelhoPontoDTO>> ret2 = new RelatorioBusiness().SelectEspelhoPontoPDF(IdEmpresa, IdUsuario, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar de relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Forwards a single promoter id and a date range. Its exception message is the same text
        /// used by SelectRetornoFormularioEditavel, so those two wrappers report exceptions
        /// identically.
        /// </summary>
        public Retorno<List<RetornoAvaliacaoDTO>> SelectRetornoAvaliacao(int IdEmpresa, int IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoAvaliacaoDTO>> ret = new Retorno<List<RetornoAvaliacaoDTO>>();
            try
            {
                Retorno<List<RetornoAvaliacaoDTO>> ret2 = new RelatorioBusiness().SelectRetornoAvaliacao(IdEmpresa, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar o relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Same shape as SelectRetornoAvaliacao, with IdUsuario in the position IdPromotor holds
        /// there. Both ints sit right after IdEmpresa, so a swapped value still compiles.
        /// </summary>
        public Retorno<List<RetornoFormularioEditavelDTO>> SelectRetornoFormularioEditavel(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoFormularioEditavelDTO>> ret = new Retorno<List<RetornoFormularioEditavelDTO>>();
            try
            {
                Retorno<List<RetornoFormularioEditavelDTO>> ret2 = new RelatorioBusiness().SelectRetornoFormularioEditavel(IdEmpresa, IdUsuario, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar o relatório!";
            }

            return ret;
        }

        /// <summary>
        /// Returns the justification dataset. The order is IdUsuario, IdEmpresa, then the
        /// diretoria, regional, filial and promotor arrays and the range. The fixed exception
        /// message set here is shared, word for word, with the remaining justification, sync and
        /// electronic-time methods through SelectDetalhePontoEletronico.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioJustificativa(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectRelatorioJustificativa(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }
        /// <summary>
        /// List form of the justification query that filters by client ids where
        /// SelectRelatorioJustificativa filters by diretoria ids. The other parameters keep the
        /// same order.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> ret = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>>();
            try
            {
                Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> ret2 = new RelatorioBusiness().SelectUsuarioClienteAgendaJustificativa(IdUsuario, IdEmpresa, IdCliente, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Detail query taking only an array of user ids and a range. No IdEmpresa is accepted or
        /// forwarded, unlike the list method it accompanies.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> SelectUsuarioClienteAgendaJustificativaCliente(int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> ret = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>>();
            try
            {
                Retorno<List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>> ret2 = new RelatorioBusiness().SelectUsuarioClienteAgendaJustificativaCliente(IdUsuario, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Approval list with the same eight parameters, in the same order, as
        /// SelectUsuarioClienteAgendaJustificativa. It yields RelatorioAprovarJustificativaDTO rows
        /// instead.
        /// </summary>
        public Retorno<List<RelatorioAprovarJustificativaDTO>> SelectAprovarClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAprovarJustificativaDTO>> ret = new Retorno<List<RelatorioAprovarJustificativaDTO>>();
            try
            {
                Retorno<List<RelatorioAprovarJustificativaDTO>> ret2 = new RelatorioBusiness().SelectAprovarClienteAgendaJustificativa(IdUsuario, IdEmpresa, IdCliente, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }


        /// <summary>
        /// Schedule-based variant whose location filter is a String array rather than int ids,
        /// forwarded unchanged. The result uses the same DTO type as
        /// SelectUsuarioClienteAgendaJustificativa, so callers can handle both lists alike.
        /// </summary>
        public Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> SelectUsuarioCronogramaJustificativa(int IdUsuario, int IdEmpresa, String[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> ret = new Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>>();
            try
            {
                Retorno<List<RelatorioUsuarioClienteAgendaJustificativaDTO>> ret2 = new RelatorioBusiness().SelectUsuarioCronogramaJustificativa(IdUsuario, IdEmpresa, IdLocais, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Task-level detail that, like SelectUsuarioClienteAgendaJustificativaCliente, takes only
        /// user ids and a range, with no company or location filter.
        /// </summary>
        public Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> SelectUsuarioCronogramaAgendaJustificativaTarefa(int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> ret = new Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>>();
            try
            {
                Retorno<List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>> ret2 = new RelatorioBusiness().SelectUsuarioCronogramaAgendaJustificativaTarefa(IdUsuario, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Approval counterpart of SelectUsuarioCronogramaJustificativa. It keeps the String
        /// location ids and the same parameter order but returns
        /// RelatorioAprovarJustificativaCronogramaDTO rows.
        /// </summary>
        public Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> SelectAprovarCronogramaAgendaJustificativa(int IdUsuario, int IdEmpresa, String[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> ret = new Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>>();
            try
            {
                Retorno<List<RelatorioAprovarJustificativaCronogramaDTO>> ret2 = new RelatorioBusiness().SelectAprovarCronogramaAgendaJustificativa(IdUsuario, IdEmpresa, IdLocais, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Takes the same eight parameters, in the same order, as SelectRelatorioJustificativa, and
        /// returns a DataSet from SelectRelatorioSincronismo. An exception here produces the shared
        /// justification message text.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioSincronismo(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectRelatorioSincronismo(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Adds IdCargo after IdPromotor, for nine parameters. Several adjacent parameters are int
        /// arrays, so a swapped pair would still compile and silently filter on the wrong field.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPontoEletronicoAnalitico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                // Arguments are forwarded positionally, with IdCargo placed between IdPromotor and
                // DataInicio. This matches the service signature and must stay aligned with the
                // business one.
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectRelatorioPontoEletronicoAnalitico(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;

        }

        /// <summary>
        /// Web variant with the same eight parameters as SelectRelatorioSincronismo and no IdCargo.
        /// It calls a separate business method, so its output can differ from the nine-parameter
        /// analytic query.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPontoEletronicoAnaliticoWeb(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> ret2 = new RelatorioBusiness().SelectRelatorioPontoEletronicoAnaliticoWeb(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;
        }

        /// <summary>
        /// Detail for a single user over a date range, returning LocalIntermediarioDTO rows rather
        /// than a DataSet.
        /// </summary>
        public Retorno<List<LocalIntermediarioDTO>> SelectDetalhePontoEletronico(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LocalIntermediarioDTO>> ret = new Retorno<List<LocalIntermediarioDTO>>();
            try
            {
                Retorno<List<LocalIntermediarioDTO>> ret2 = new RelatorioBusiness().SelectDetalhePontoEletronico(IdUsuario, IdEmpresa, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os tipos de relatório!";
            }
            return ret;
        }

        /// <summary>
        /// Receives both a single IdUsuario and an IdUsuarios array, plus cargo and client filters
        /// and one reference date. The two user parameters are forwarded separately, in the
        /// positions shown.
        /// </summary>
        public Retorno<List<EspelhoPontoEletronicoDTO>> SelectEspelhoPontoEletronico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataReferencia)
        {
            Retorno<List<EspelhoPontoEletronicoDTO>> ret = new Retorno<List<EspelhoPontoEletronicoDTO>>();
            try
            {
                // Ten arguments are passed positionally. IdUsuario and IdUsuarios differ in type,
                // so swapping them fails to compile, but swapping any two of the int arrays would
                // not.
                Retorno<List<EspelhoPontoEletronicoDTO>> ret2 = new RelatorioBusiness().SelectEspelhoPontoEletronico(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCargo, IdCliente, DataReferencia);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar o espelho de ponto!";
            }
            return ret;
        }

        /// <summary>
        /// IdEmpresa comes before IdUsuario here, unlike SelectRelatorioSincronismo and the other
        /// diretoria, regional, filial and promotor queries. Callers reusing their argument lists
        /// must reorder the first two values.
        /// </summary>
        public Retorno<DataSet> RelatorioAnaliticoCheckListDeVisita(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {

            Retorno<DataSet> ret = new Retorno<DataSet>();
            try
            {
                // The same order is kept in the business call, so both signatures read IdEmpresa
                // first.
                Retorno<DataSet> ret2 = new RelatorioBusiness().RelatorioAnaliticoCheckListDeVisita(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ret2.Sucesso)
                {
                    ret.Data = ret2.Data;
                }
                else
                {
                    ret.Sucesso = ret2.Sucesso;
                    ret.Mensagem = ret2.Mensagem;
                }

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Relatório Check-List de Visita.";
            }

            // Success, business failure and any exception raised inside the try block all reach
            // this single return. From there the caller gets a Retorno instead of an exception.
            return ret;
        }
    }
}
