/*
 * Exposes report, time-clock and order queries as service operations, each one passing its filters
 * unchanged to a business object and returning that object's result wrapped in a Retorno. Every
 * operation that does work follows the same path: it creates a fresh RelatorioBusiness or
 * PedidoBusiness for the single call, forwards the arguments, copies Data on success or Sucesso
 * and Mensagem on failure, and turns any thrown exception into Sucesso false with a fixed message.
 * No operation depends on another having been called first. The only class state read here is the
 * two image path members passed to the gallery and detail lookups.
 */
using MibeTec.Relatorios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.Relatorios;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using System.Drawing.Imaging;
using QualeMex.PontoEletronico;
using QualeMex.Global;
using MibeTec.Pedidos;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        /// <summary>
        /// Sets the pattern the other operations repeat: delegate, then copy fields from the
        /// business Retorno into a new one owned by this method. For example, if the business call
        /// reports Sucesso false with Mensagem "sem dados", the caller receives Sucesso false and
        /// "sem dados"; if it throws, the caller receives "Erro ao retornar Relatório" instead. The
        /// filter arrays and dates are not checked here, so null or empty arrays and a DataInicio
        /// later than DataTermino reach the business layer as given.
        /// </summary>
        public Retorno<DataSet> SelectSinteticoCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // The wrapper is built before the try so that the catch block can fill it in and it
            // can still be returned when the business call throws.
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // A new RelatorioBusiness is created on every call, so no business-layer instance
                // or its state is shared between requests handled by this class.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectSinteticoCheckIn(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                // Only Data is copied on success; Sucesso and Mensagem keep the values a freshly
                // constructed Retorno carries, so what the caller sees as success depends on those
                // constructor defaults rather than on the business result.
                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    // On failure Data is left untouched, and the business message is passed
                    // through verbatim, so the text the user sees comes from the business layer,
                    // not from this class.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception from the business call, including one raised while building the
                // query, is swallowed here; the caller gets a generic message and no exception
                // details.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Same delegation as the check-in report, with the same eight filters in the same order;
        /// only the business method called differs.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAcoes(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // Arguments are passed positionally and most are int arrays, so reordering the
                // parameters here or in the business signature would still compile while silently
                // applying a filter to the wrong level.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoAcoes(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards the same eight filters to the occurrence report; behaviour on failure and on
        /// exceptions matches the check-in operation, including the shared error text.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoOcorrencia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoOcorrencia(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Returns several DataSets instead of one, wrapped as Retorno of List; the list is handed
        /// over as the business layer built it, with no count or ordering imposed here.
        /// </summary>
        public Retorno<List<DataSet>> SelectRelatorioAnaliticoExecucaoMultipla(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<DataSet>> retorno = new Retorno<List<DataSet>>();

            try
            {
                Retorno<List<DataSet>> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoExecucaoMultipla(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    // The list reference itself is assigned, so the caller receives the same list
                    // object the business result held, not a copy.
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a wider filter set than the check-in reports: besides the organisational levels it
        /// accepts per-role person filters and IdFormulario, thirteen parameters forwarded in the
        /// same order.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoCoachingAnalitico(int IdEmpresa, int IdUsuario,
                     int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                     int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The argument order here must stay aligned with the business signature;
                // IdDiretor, IdGerenteRegional and IdGerenteFilial are adjacent int arrays and
                // would swap without a compile error.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAvaliacaoCoachingAnalitico(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                // The error text names the coaching analytic report, so an exception here can be
                // told apart from the generic report failure used elsewhere.
                retorno.Mensagem = "Erro ao retornar Relatório Coaching Analitico";
            }

            return retorno;
        }

        /// <summary>
        /// Same filters as the analytic coaching report except IdFormulario, which this operation
        /// does not take or forward.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoCoachingPDV(int IdEmpresa, int IdUsuario,
                    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                    int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAvaliacaoCoachingPDV(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Coaching PDV";
            }

            return retorno;
        }

        /// <summary>
        /// Takes only the company and user; no date range or hierarchy filters are forwarded, so
        /// any limiting of which coachings are returned happens in the business layer.
        /// </summary>
        public Retorno<RelatorioUltimosCoachingsDTO> SelectAvaliacaoCoachingPerformance(int IdEmpresa, int IdUsuario)
        {
            Retorno<RelatorioUltimosCoachingsDTO> retorno = new Retorno<RelatorioUltimosCoachingsDTO>();
            try
            {

                // The result is a single DTO rather than a DataSet, copied by reference on success
                // like the other operations.
                Retorno<RelatorioUltimosCoachingsDTO> retornoBusiness = new RelatorioBusiness().SelectAvaliacaoCoachingPerformance(IdEmpresa, IdUsuario);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                // The fixed message here starts in lower case and ends with an exclamation mark,
                // unlike the report messages above; callers comparing message text must match it
                // exactly.
                retorno.Mensagem = "erro ao retornar Relatório Performance!";
            }
            return retorno;
        }

        /// <summary>
        /// Forwards only the organisational levels and IdPromotor, not the per-role person filters,
        /// together with the date range.
        /// </summary>
        public Retorno<DataSet> SelectCoachingSinteticoUsuarioSelsara(int IdEmpresa, int IdUsuario,
                    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectCoachingSinteticoUsuarioSelsara(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório";
            }

            return retorno;
        }

        /// <summary>
        /// Mirrors the analytic coaching report parameter for parameter, including IdFormulario,
        /// but calls the Diz AI analytic query and reports its own error text.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoDizAiAnalitico(int IdEmpresa, int IdUsuario,
                     int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                     int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAvaliacaoDizAiAnalitico(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Diz AI Analitico";
            }

            return retorno;
        }

        /// <summary>
        /// Parameter order differs from the reports above: the dates come first and IdUsuario
        /// precedes IdEmpresa. Callers moving from another operation must not reuse that argument
        /// order, since both ids are ints and a swap compiles.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensDizAi(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa,
                    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                    int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente,
                    int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();

            try
            {
                // Besides the caller's filters, including IdBandeira, IdRede, IdCliente and the
                // single IdTipoIndicador, the class member caminhoImagemAvaliacao is appended as
                // the last argument, so the image location comes from this service's
                // configuration, not from the request.
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoBusiness = new RelatorioBusiness().SelectGaleriaImagensDizAi(DataInicio, DataTermino, IdUsuario, IdEmpresa,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                // Any exception while fetching the gallery yields this message and leaves Data
                // unset.
                retorno.Mensagem = "erro ao retornar Imagens!";
            }
            return retorno;
        }

        /// <summary>
        /// IdUsuario comes before IdEmpresa here, the reverse of most report operations; the values
        /// are forwarded in that same order to the business call.
        /// </summary>
        public Retorno<List<PontoEletronicoPDFDTO>> SelectPontoEletronicoPDF(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PontoEletronicoPDFDTO>> retorno = new Retorno<List<PontoEletronicoPDFDTO>>();
            try
            {
                // The business result is a list of PDF DTOs; it is passed on as returned, and any
                // document generation happens outside this method.
                Retorno<List<PontoEletronicoPDFDTO>> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoPDF(IdUsuario, IdEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Filters only by company and date range, so the business query is not narrowed to a user
        /// or hierarchy level by this operation.
        /// </summary>
        public Retorno<List<PontoEletronicoUsuarioDTO>> SelectPontoEletronicoSintetico(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PontoEletronicoUsuarioDTO>> retorno = new Retorno<List<PontoEletronicoUsuarioDTO>>();
            try
            {
                Retorno<List<PontoEletronicoUsuarioDTO>> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoSintetico(IdEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Same inputs as the summary time-clock report but returns a DataSet; the text format
        /// output the name suggests is not produced here.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoTxt(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoTxt(IdEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Forwards company and dates to the AFDT query and returns its DataSet unchanged; every
        /// time-clock operation shares the same fixed error text, so the message alone does not
        /// reveal which export failed.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoAFDT(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoAFDT(IdEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Identical in shape to the AFDT operation, calling the ACJEF query instead; the DataSet
        /// is not reshaped here.
        /// </summary>
        public Retorno<DataSet> SelectPontoEletronicoACJEF(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoACJEF(IdEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single user and a date range, with no company filter, and returns that user's
        /// detail list from the business layer.
        /// </summary>
        public Retorno<List<PontoEletronicoUsuarioDetalheDTO>> SelectPontoEletronico(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<PontoEletronicoUsuarioDetalheDTO>> retorno = new Retorno<List<PontoEletronicoUsuarioDetalheDTO>>();
            try
            {
                Retorno<List<PontoEletronicoUsuarioDetalheDTO>> retornoBusiness = new RelatorioBusiness().SelectPontoEletronico(IdUsuario, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Looks up one record by IdDeslocamento for the given user and appends the class member
        /// caminhoImagemPonto, so image paths in the detail come from this service rather than from
        /// the caller.
        /// </summary>
        public Retorno<PontoEletronicoDetalheDTO> SelectPontoEletronicoDetalhe(int IdUsuario, int IdDeslocamento)
        {
            Retorno<PontoEletronicoDetalheDTO> retorno = new Retorno<PontoEletronicoDetalheDTO>();
            try
            {
                Retorno<PontoEletronicoDetalheDTO> retornoBusiness = new RelatorioBusiness().SelectPontoEletronicoDetalhe(IdUsuario, IdDeslocamento, caminhoImagemPonto);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de ponto!";
            }

            return retorno;
        }

        /// <summary>
        /// Uses the full role and organisational filter set without IdFormulario, like the coaching
        /// PDV report, and reports its own error text on exceptions.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioClientesSemPedido(int IdEmpresa, int IdUsuario,
                    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                    int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioClientesSemPedido(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Clientes sem Pedido";
            }

            return retorno;
        }

        /// <summary>
        /// Delegates to PedidoBusiness instead of RelatorioBusiness; the wrapping, copying and
        /// exception handling are otherwise the same.
        /// </summary>
        public Retorno<DataSet> SelectPedidoResumido(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // User id is passed before company id, matching this method's parameters; the
                // order must stay aligned with the PedidoBusiness signature.
                Retorno<DataSet> retornoBusiness = new PedidoBusiness().SelectPedidoResumido(idUsuario, idEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                // The order operations share this message, so a failure in the summary, detailed
                // or analytic query looks the same to the caller.
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }

            return retorno;
        }

        /// <summary>
        /// NumeroPedido is forwarded as given, including null or empty, together with the date
        /// range; any matching or trimming of the order number is up to PedidoBusiness.
        /// </summary>
        public Retorno<DataSet> SelectPedidoDetalhado(int idUsuario, int idEmpresa, string NumeroPedido, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new PedidoBusiness().SelectPedidoDetalhado(idUsuario, idEmpresa, NumeroPedido, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }

            return retorno;
        }

        /// <summary>
        /// Same inputs as the summary order query, calling the analytic order query on a new
        /// PedidoBusiness instance.
        /// </summary>
        public Retorno<DataSet> SelectPedidoAnalitico(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new PedidoBusiness().SelectPedidoAnalitico(idUsuario, idEmpresa, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }

            return retorno;
        }
        /// <summary>
        /// Unlike the coaching performance operation, this one takes only the company id and
        /// returns a DataSet, so it is a separate query with no user scoping applied here.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPerformance(int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioPerformance(IdEmpresa);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório de performance!";
            }
            return retorno;
        }
        /// <summary>
        /// Forwards the full role and organisational filters and the date range to the summary
        /// attendance report.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSintetico(int IdEmpresa, int IdUsuario,
                   int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
                   int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAtendimentoSintetico(IdEmpresa, IdUsuario,
                                IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial,
                                IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Atendimento Sintético";
            }

            return retorno;
        }
        /// <summary>
        /// Looks up a single attendance by IdAtendimento, listed first, with user and company after
        /// it; no date or hierarchy filters apply.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoQuestionario(int IdAtendimento, int IdUsuario,
                  int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAtendimentoSinteticoQuestionario(IdAtendimento, IdUsuario, IdEmpresa);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                // The three attendance detail operations reuse the summary attendance message, so
                // the caller cannot tell from the text which of the four failed.
                retorno.Mensagem = "Erro ao retornar Relatório Atendimento Sintético";
            }

            return retorno;
        }
        /// <summary>
        /// Same three ids in the same order as the questionnaire lookup, calling the criteria and
        /// action query for that attendance.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoCriterioAcao(int IdAtendimento, int IdUsuario,
                   int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAtendimentoSinteticoCriterioAcao(IdAtendimento, IdUsuario, IdEmpresa);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Atendimento Sintético";
            }

            return retorno;
        }
        /// <summary>
        /// Same three ids again, calling the registration query for the attendance; results and
        /// failures are copied as in the other operations.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoCadastro(int IdAtendimento, int IdUsuario,
                  int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectAtendimentoSinteticoCadastro(IdAtendimento, IdUsuario, IdEmpresa);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Relatório Atendimento Sintético";
            }

            return retorno;
        }

        public Retorno<List<ChatDTO>> SelectConversasChat(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ChatDTO>> retorno = new Retorno<List<ChatDTO>>();
            return retorno;
        }

        /// <summary>
        /// Adds IdCargo to the full role and organisational filter set, placed just before the
        /// dates; it is forwarded in that position to the business call.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional
            , int[] IdFilial ,int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor
            , int[] IdCargo,DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                // The argument list is split across lines with leading commas, but the order
                // matches the parameter list exactly and must stay so when filters are added.
                Retorno<DataSet> retornoBusiness = new RelatorioBusiness().SelectRelatorioAnaliticoPdvIdeal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional
             , IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor
             , IdCargo, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {

                retorno.Sucesso = false;
                // Exceptions from the ideal PDV analytic query produce this dedicated message,
                // leaving Data unset.
                retorno.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            return retorno;
        }

    }
}
