/*
 * Exposes report queries as service operations by passing each call's arguments unchanged to a
 * business-layer object and rewrapping its result in a fresh Retorno envelope. Every method
 * follows the same path. It builds an empty envelope and creates a new business instance for that
 * call. It then invokes the matching business method and, on success, copies only Data; on failure
 * it copies only Sucesso and Mensagem. Any exception from the business call is caught, its details
 * are dropped, and the envelope gets Sucesso = false plus a fixed message chosen for that method.
 * No fields or other state are shared between calls, so the methods carry no ordering requirement.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

using QualeMex;
using ZenraVel;
using ZenraVel.Retornos;
using QualeMex.Relatorios;
using MibeTec.Relatorios;
using QualeMex.PontoEletronico;
using QualeMex.RelatorioCoachingPDF;
using MibeTec.RelatorioCoachingPDF;
using QualeMex.Global;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {

        /// <summary>
        /// Passes all ten arguments, in the same order, to
        /// RelatorioBusiness.SelectEspelhoPontoEletronicoV3. The filter arrays are forwarded as
        /// received, so null or empty arrays reach the business layer unchanged and are interpreted
        /// there.
        /// </summary>
        public Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> SelectEspelhoPontoEletronicoV3(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The envelope is created before the try block so the catch block can still fill it in
            // and return it. On the success path Sucesso is never assigned, so callers see
            // whatever value Retorno's constructor gives it.
            Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> RetornoConexao = new Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>>();

            try
            {
                // A new RelatorioBusiness is created for each call and is not kept afterwards, so
                // nothing carries over between requests at this level.
                Retorno<List<TotaisEspelhoPontoEletronicoV3DTO>> Retorno = new RelatorioBusiness().SelectEspelhoPontoEletronicoV3(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdUsuarios, IdCliente, DataInicio, DataTermino);

                // On success only Data is copied. The inner Mensagem is not forwarded, so any
                // message the business layer attaches to a successful result does not reach the
                // caller.
                if (Retorno.Sucesso)
                {
                    RetornoConexao.Data = Retorno.Data;
                }
                else
                {
                    // On failure Data is left unset on the returned envelope, even if the inner
                    // result carried some data.
                    RetornoConexao.Sucesso = Retorno.Sucesso;
                    RetornoConexao.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is swallowed here without rethrow. Callers learn of it only
                // through Sucesso false and the fixed text on the next line.
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar o espelho de ponto!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Uses the same pass-through pattern with eight arguments. The DataSet reference from the
        /// business layer is handed back as is, so its tables and columns are defined entirely
        /// there.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioUsabilidade(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioUsabilidade(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    // Only the DataSet reference is assigned. Nothing here reads or reshapes its
                    // tables, so a null or empty DataSet from a successful call is returned
                    // unchanged.
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // This exact text is also used by SelectRelatorioSaidaProdutos and
                // SelectTipoRelatorio, so the message alone does not show which of the three
                // operations threw.
                RetornoConexao.Mensagem = "erro ao retornar os tipos de relatório!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Adds category, subcategory and product arrays after the hierarchy arrays. Every filter
        /// is an int[], so the argument order in the business call must match its declaration
        /// exactly; a swapped pair would still compile and would silently filter on the wrong
        /// dimension.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioSaidaProdutos(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCategoria, int[] IdSubCategoria, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // The order here is user, company, then the seven arrays and the two dates,
                // matching the parameter list of this method.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioSaidaProdutos(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCategoria, IdSubCategoria, IdProduto, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar os tipos de relatório!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Takes only the user and company ids, with no date range or filter arrays. The result
        /// list comes straight from RelatorioBusiness.SelectTipoRelatorio.
        /// </summary>
        public Retorno<List<TipoRelatorioDTO>> SelectTipoRelatorio(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<TipoRelatorioDTO>> RetornoConexao = new Retorno<List<TipoRelatorioDTO>>();

            try
            {
                // A failed result from the business layer is not an exception. It arrives with
                // Sucesso false and is handled by the else branch, not the catch block.
                Retorno<List<TipoRelatorioDTO>> Retorno = new RelatorioBusiness().SelectTipoRelatorio(IdUsuario, IdEmpresa);

                if (Retorno.Sucesso)
                {
                    RetornoConexao.Data = Retorno.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = Retorno.Sucesso;
                    RetornoConexao.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar os tipos de relatório!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Returns a single CheckInPDVDTO instead of a list or DataSet. The evaluation id comes
        /// first and is forwarded in that same position.
        /// </summary>
        public Retorno<CheckInPDVDTO> SelectAvaliacaoCheckInPDV(int IdAvaliacaoCliente, int IdUsuario, int IdEmpresa)
        {
            Retorno<CheckInPDVDTO> lRetorno = new Retorno<CheckInPDVDTO>();
            try
            {
                Retorno<CheckInPDVDTO> lRetCheckInPDV = new RelatorioBusiness().SelectAvaliacaoCheckInPDV(IdAvaliacaoCliente, IdUsuario, IdEmpresa);

                if (lRetCheckInPDV.Sucesso)
                {
                    // If the business layer reports success but returns no object, Data is null
                    // here and Sucesso still reflects success.
                    lRetorno.Data = lRetCheckInPDV.Data;
                }
                else
                {
                    lRetorno.Sucesso = lRetCheckInPDV.Sucesso;
                    lRetorno.Mensagem = lRetCheckInPDV.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                // This message replaces any exception text, so the underlying cause is not visible
                // to the client.
                lRetorno.Mensagem = "Erro ao retornar Check-In PDV";
            }

            return lRetorno;
        }

        /// <summary>
        /// Here the company id comes before the user id, the reverse of
        /// SelectEspelhoPontoEletronicoV3 and SelectTipoRelatorio. Both are int, so passing them in
        /// the other method's order would compile and query with swapped ids.
        /// </summary>
        public Retorno<List<RelatorioEmpresaDTO>> SelectRelatorioEmpresa(int IdEmpresa, int IdUsuario, int IdFuncionalidade)
        {
            Retorno<List<RelatorioEmpresaDTO>> lRetorno = new Retorno<List<RelatorioEmpresaDTO>>();
            try
            {
                // IdFuncionalidade is forwarded unchecked. Whatever value arrives, including zero
                // or a negative number, is interpreted by the business layer.
                Retorno<List<RelatorioEmpresaDTO>> lRetRelatorioEmpresa = new RelatorioBusiness().SelectRelatorioEmpresa(IdEmpresa, IdUsuario, IdFuncionalidade);

                if (lRetRelatorioEmpresa.Sucesso)
                {
                    lRetorno.Data = lRetRelatorioEmpresa.Data;
                }
                else
                {
                    lRetorno.Sucesso = lRetRelatorioEmpresa.Sucesso;
                    lRetorno.Mensagem = lRetRelatorioEmpresa.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                lRetorno.Mensagem = "Erro ao retornar Tipos de Relatório";
            }

            return lRetorno;
        }

        /// <summary>
        /// Takes the same eight parameters in the same order as SelectRelatorioUsabilidade and
        /// forwards them to a different business method.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioHistoricoChamadas(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // The result variable is named ds like the other DataSet methods, but it is the
                // Retorno envelope; the DataSet itself is ds.Data.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioHistoricoChamadas(IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar os histórico chamadas!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Takes no user id, only the company, the filial, promotor and cargo arrays, and the date
        /// range. Any filtering by the calling user is therefore not done through an argument here.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioVisitas(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // The date range is forwarded without checking that DataInicio is not after
                // DataTermino. An inverted range goes to the business layer as given.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioVisitas(IdEmpresa, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar os relatório de visitas!";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Takes sixteen parameters: company, user, twelve int[] filters covering organisation
        /// levels, roles, cargo, network, banner and client, and the two dates. All twelve arrays
        /// share one type, so their positions are the only thing keeping them apart.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectAgendaGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> lRetorno = new Retorno<System.Data.DataSet>();
            try
            {
                // The arguments are forwarded in exactly the declared order. Inserting a new
                // filter means changing this call, the signature and the business method together.
                Retorno<System.Data.DataSet> lRetRelatorioAgenda = new RelatorioBusiness().SelectAgendaGeral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdRede, IdBandeira, IdCliente, DataInicio, DataTermino);

                if (lRetRelatorioAgenda.Sucesso)
                {
                    lRetorno.Data = lRetRelatorioAgenda.Data;
                }
                else
                {
                    lRetorno.Sucesso = lRetRelatorioAgenda.Sucesso;
                    lRetorno.Mensagem = lRetRelatorioAgenda.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                // SelectAgendaGeralConsolidado sets the same failure text, so a client cannot tell
                // from Mensagem which of the two methods failed.
                lRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa PDV";
            }

            return lRetorno;
        }

        /// <summary>
        /// Has the same parameters as SelectAgendaGeral except that IdCargo is absent. That leaves
        /// fifteen parameters, with IdRede directly after IdPromotor.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectAgendaGeralConsolidado(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> lRetorno = new Retorno<System.Data.DataSet>();
            try
            {
                // Because IdCargo is missing, copying an argument list from SelectAgendaGeral
                // would shift every later array one position; the compiler would then reject only
                // the final count, not the misplaced arrays.
                Retorno<System.Data.DataSet> lRetRelatorioAgenda = new RelatorioBusiness().SelectAgendaGeralConsolidado(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdRede, IdBandeira, IdCliente, DataInicio, DataTermino);

                if (lRetRelatorioAgenda.Sucesso)
                {
                    lRetorno.Data = lRetRelatorioAgenda.Data;
                }
                else
                {
                    lRetorno.Sucesso = lRetRelatorioAgenda.Sucesso;
                    lRetorno.Mensagem = lRetRelatorioAgenda.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                lRetorno.Mensagem = "Erro ao retornar Relatório Pesquisa PDV";
            }

            return lRetorno;
        }

        /// <summary>
        /// Returns a typed list of RelatorioAderenciaPesquisaRealizadoDTO for company, user, filial
        /// array and date range.
        /// </summary>
        public Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> SelectAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> lRetorno = new Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>>();
            try
            {
                // The local named Retorno has the same name as the generic type. Inside this block
                // the name refers to the variable, which holds the business-layer result.
                Retorno<List<RelatorioAderenciaPesquisaRealizadoDTO>> Retorno = new RelatorioBusiness().SelectAderenciaPesquisasReal(IdEmpresa, IdUsuario, IdFilial, DataInicio, DataTermino);

                if (Retorno.Sucesso)
                {
                    lRetorno.Data = Retorno.Data;
                }
                else
                {
                    lRetorno.Sucesso = Retorno.Sucesso;
                    lRetorno.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // ExtrairAderenciaPesquisasReal uses the identical message, so Mensagem does not
                // show which of the two calls failed.
                lRetorno.Sucesso = false;
                lRetorno.Mensagem = "erro ao retornar Aderência pesquisa Realizado!";
            }

            return lRetorno;
        }

        /// <summary>
        /// Takes the same five parameters as SelectAderenciaPesquisasReal but returns a DataSet
        /// from a separate business method instead of a DTO list.
        /// </summary>
        public Retorno<System.Data.DataSet> ExtrairAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> lRetorno = new Retorno<System.Data.DataSet>();
            try
            {
                // Only the business method differs from SelectAderenciaPesquisasReal. The envelope
                // handling that follows is identical.
                Retorno<System.Data.DataSet> Retorno = new RelatorioBusiness().ExtrairAderenciaPesquisasReal(IdEmpresa, IdUsuario, IdFilial, DataInicio, DataTermino);

                if (Retorno.Sucesso)
                {
                    lRetorno.Data = Retorno.Data;
                }
                else
                {
                    lRetorno.Sucesso = Retorno.Sucesso;
                    lRetorno.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                lRetorno.Mensagem = "erro ao retornar Aderência pesquisa Realizado!";
            }

            return lRetorno;
        }

        /// <summary>
        /// Takes company and user first, then the filial and promotor arrays and the date range,
        /// all forwarded in that order.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectApontamentosPontoEletronico(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectApontamentosPontoEletronico(IdEmpresa, IdUsuario, IdFilial, IdPromotor,  DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // SelectRelatorioLead sets this same text, so the message identifies neither
                // method uniquely.
                RetornoConexao.Mensagem = "Erro ao retornar Relatório ponto eletrônico";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Returns one CheckFuncionalidadeClienteDTO looked up by IdCheckFuncionalidade, scoped by
        /// the company and user ids passed before it.
        /// </summary>
        public Retorno<CheckFuncionalidadeClienteDTO> SelectCheckFuncionalidadePorId(int IdEmpresa, int IdUsuario, int IdCheckFuncionalidade)
        {
            Retorno<CheckFuncionalidadeClienteDTO> lRetorno = new Retorno<CheckFuncionalidadeClienteDTO>();
            try
            {
                Retorno<CheckFuncionalidadeClienteDTO> lRetCheck = new RelatorioBusiness().SelectCheckFuncionalidadePorId(IdEmpresa, IdUsuario, IdCheckFuncionalidade);

                if (lRetCheck.Sucesso)
                {
                    lRetorno.Data = lRetCheck.Data;
                }
                else
                {
                    lRetorno.Sucesso = lRetCheck.Sucesso;
                    lRetorno.Mensagem = lRetCheck.Mensagem;
                }
            }
            catch (Exception)
            {
                lRetorno.Sucesso = false;
                // This fixed text is the only information a client receives when the lookup
                // throws.
                lRetorno.Mensagem = "Erro ao retornar a localização";
            }

            return lRetorno;
        }

        /// <summary>
        /// Mixes scalar and array filters: a single IdTipoCargo int, a free-text CampoBusca string,
        /// five int[] lead filters and the date range. The string is forwarded untouched, with no
        /// trimming or null check here.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca, int[] IdTipoFaseLead, int[] IdTipoOrigemLead, int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // CampoBusca sits between IdTipoCargo and the array filters in both this signature
                // and the business call. Moving it changes which parameter receives the text.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioLead(IdEmpresa, IdUsuario, IdTipoCargo, CampoBusca, IdTipoFaseLead, IdTipoOrigemLead, IdResponsavel, IdTipoOpcaoLead, IdTipoProdutoLead, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "Erro ao retornar Relatório ponto eletrônico";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Takes only the evaluation id, with no company or user. It is the only method here that
        /// calls SelectRetornoCoachingPDFBusiness instead of RelatorioBusiness.
        /// </summary>
        public Retorno<RetornoSelsaraPromotorPDF> SelectRetornoCoachingPDF(int IdAvaliacao)
        {
            Retorno<RetornoSelsaraPromotorPDF> RetornoConexao = new Retorno<RetornoSelsaraPromotorPDF>();
            try
            {
                // The business object is created per call, just as RelatorioBusiness is elsewhere.
                // Its result type RetornoSelsaraPromotorPDF is passed through without inspection.
                Retorno<RetornoSelsaraPromotorPDF> lRetornoRelatorio = new SelectRetornoCoachingPDFBusiness().SelectRetornoCoachingPDF(IdAvaliacao);

                if (lRetornoRelatorio.Sucesso)
                {
                    RetornoConexao.Data = lRetornoRelatorio.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = lRetornoRelatorio.Sucesso;
                    RetornoConexao.Mensagem = lRetornoRelatorio.Mensagem;
                }

            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar Relatório Coaching PDF!";
            }
            // The envelope is returned on every path: filled with Data on success, with the inner
            // Sucesso and Mensagem on failure, or with the fixed error after an exception.
            return RetornoConexao;
        }

        /// <summary>
        /// Takes the same parameters as SelectRelatorioPesquisaPrecoExportar. The two differ only
        /// in which RelatorioBusiness method they call.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioPesquisaPreco(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "Erro ao retornar Relatório de preço";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// The export variant forwards the identical argument list. Any difference in the DataSet's
        /// shape comes from the business method, not from this wrapper.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioPesquisaPrecoExportar(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioPesquisaPrecoExportar(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // The message matches SelectRelatorioPesquisaPreco, so clients cannot distinguish
                // the two failures by text.
                RetornoConexao.Mensagem = "Erro ao retornar Relatório de preço";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Uses the same eight parameters in the same order as
        /// SelectRelatorioConsolidadoEfetividadeCheckIn and SelectRelatorioPesquisaPreco, with the
        /// company id first.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioConsolidadoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioConsolidadoEfetividade(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "Erro ao retornar Relatório";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Differs from SelectRelatorioConsolidadoEfetividade only in the business method invoked.
        /// Both set the generic message "Erro ao retornar Relatório" when an exception is caught.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioConsolidadoEfetividadeCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioConsolidadoEfetividadeCheckIn(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "Erro ao retornar Relatório";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Takes four Boolean role flags after the user and company ids. They are forwarded
        /// positionally, so swapping any two bool arguments would compile and change the result
        /// without warning.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectDashBoardSydezoApp(int IdUsuario, int IdEmpresa, Boolean Promotor, Boolean Vendedor, Boolean Gerente, Boolean Diretor)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // The flags are passed exactly as received. Whether several can be true together,
                // or all false, is decided by the business method.
                Retorno<System.Data.DataSet> Ret = new RelatorioBusiness().SelectDashBoardSydezoApp(IdUsuario, IdEmpresa, Promotor, Vendedor, Gerente, Diretor);


                if (Ret.Sucesso)
                {
                    RetornoConexao.Data = Ret.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = Ret.Sucesso;
                    RetornoConexao.Mensagem = Ret.Mensagem;
                }

            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar o relatório!";
            }
            return RetornoConexao;
        }

        /// <summary>
        /// Takes only the user and company ids and returns a list of DashSydezoUsuarioDTO from the
        /// matching business method.
        /// </summary>
        public Retorno<List<DashSydezoUsuarioDTO>> SelectUsuarioDashBoardSydezoApp(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<DashSydezoUsuarioDTO>> RetornoConexao = new Retorno<List<DashSydezoUsuarioDTO>>();
            try
            {
                Retorno<List<DashSydezoUsuarioDTO>> Ret = new RelatorioBusiness().SelectUsuarioDashBoardSydezoApp(IdUsuario, IdEmpresa);

                if (Ret.Sucesso)
                {
                    RetornoConexao.Data = Ret.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = Ret.Sucesso;
                    RetornoConexao.Mensagem = Ret.Mensagem;
                }

            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // SelectDashBoardSydezoApp and SelectTotalPremiacaoSydezo set the same text, so
                // the message does not identify the failing operation.
                RetornoConexao.Mensagem = "erro ao retornar o relatório!";
            }
            return RetornoConexao;
        }

        /// <summary>
        /// Takes only the user and company ids, like SelectUsuarioDashBoardSydezoApp, but returns
        /// TotalPremiacaoSydezoDTO items.
        /// </summary>
        public Retorno<List<TotalPremiacaoSydezoDTO>> SelectTotalPremiacaoSydezo(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<TotalPremiacaoSydezoDTO>> RetornoConexao = new Retorno<List<TotalPremiacaoSydezoDTO>>();
            try
            {
                Retorno<List<TotalPremiacaoSydezoDTO>> Ret = new RelatorioBusiness().SelectTotalPremiacaoSydezo(IdUsuario, IdEmpresa);

                if (Ret.Sucesso)
                {
                    RetornoConexao.Data = Ret.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = Ret.Sucesso;
                    RetornoConexao.Mensagem = Ret.Mensagem;
                }

            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "erro ao retornar o relatório!";
            }
            return RetornoConexao;
        }

        /// <summary>
        /// Takes company, user, eight int[] hierarchy and role filters from IdDiretoria through
        /// IdPromotor, and the date range.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoAlbumFotos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioAnaliticoAlbumFotos(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // SelectRelatorioAnaliticoInventarioAlbumFotosSelsara uses this same text.
                RetornoConexao.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// Has the same parameters as SelectRelatorioAnaliticoAlbumFotos plus IdCargo, inserted
        /// just before the dates.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // IdCargo is passed as the eleventh argument, right after IdPromotor, in the same
                // position it holds in this signature.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                RetornoConexao.Mensagem = "Erro ao retornar Relatório pdv ideal Analitico";
            }

            return RetornoConexao;
        }

        /// <summary>
        /// This has the same signature shape as
        /// SelectRelatorioAnaliticoInventarioAlbumFotosSelsara, with IdCargo before the dates.
        /// </summary>
        public Retorno<System.Data.DataSet> SelectRelatorioLorvofenCheckOuts(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<System.Data.DataSet> RetornoConexao = new Retorno<System.Data.DataSet>();
            try
            {
                // The business method called is
                // RelatorioBusiness.SelectRelatorioFarraialCheckOuts, whose name differs from this
                // service method's. Renaming either side requires updating this call.
                Retorno<System.Data.DataSet> ds = new RelatorioBusiness().SelectRelatorioFarraialCheckOuts(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);

                if (ds.Sucesso)
                {
                    RetornoConexao.Data = ds.Data;
                }
                else
                {
                    RetornoConexao.Sucesso = ds.Sucesso;
                    RetornoConexao.Mensagem = ds.Mensagem;
                }
            }
            catch (Exception)
            {
                RetornoConexao.Sucesso = false;
                // The generic message says nothing about which report failed. Only the method that
                // was called distinguishes this failure from the other generic ones.
                RetornoConexao.Mensagem = "Erro ao retornar Relatório";
            }

            return RetornoConexao;
        }
    }
}
