/*
 * Exposes chart and ranking queries as service operations, each handing its arguments unchanged to
 * a freshly created business object from the graph libraries and converting that object's Retorno
 * result into a new Retorno of the same shape for the caller. Every method follows one path: build
 * an empty result, call the business method, copy Data on success or copy Sucesso and Mensagem on
 * failure, and replace any exception with a fixed message. The class holds no fields, so calls
 * share no state and need no particular order. Being partial and implementing IServiceWebGrafico,
 * other members of the same class may live elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using QualeMex.Graficos;
using ZenraVel.Retornos;
using MibeTec.Graficos;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {

        /// <summary>
        /// Line chart for the home screen, filtered only by company, user and a free text tipo that
        /// goes unchecked to GraficoLinhaBusiness. An empty or null tipo is forwarded as is, so its
        /// handling is decided by the business layer.
        /// </summary>
        public Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaHome(int idEmpresa, int idUsuario, string tipo)
        {
            // The wrapper is created before the try so that the catch block can still fill it and
            // the single return at the end always has an object to send back.
            Retorno<List<GraficoLinhaDTO>> ret = new Retorno<List<GraficoLinhaDTO>>();

            try
            {
                // A new business instance per call keeps requests independent; nothing is cached
                // between calls to this or any other operation in the class.
                var retorno = new GraficoLinhaBusiness().SelectGraficoLinhaHome(idEmpresa, idUsuario, tipo);
                // Only the Sucesso flag of the inner result picks the branch; a successful result
                // with empty or null Data is passed through as success.
                if (retorno.Sucesso)
                {
                    // On success only Data is copied, so Sucesso and Mensagem on the outgoing
                    // object keep whatever values a newly constructed Retorno starts with.
                    ret.Data = retorno.Data;
                }
                else
                {
                    // On failure Data is left at the wrapper's initial value and the business
                    // layer's message is passed through word for word, so callers see the inner
                    // explanation rather than a generic one.
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                // Any exception thrown while creating the business object, running the query or
                // reading its result lands here; the caller receives only this fixed text, not the
                // exception's type or message.
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Gráfico";
            }
            // Single exit point: every path above ends here with the same wrapper, whether it
            // carries data, a business failure or the fixed error text.
            return ret;
        }

        /// <summary>
        /// Same inputs and result type as SelectGraficoLinhaHome, but routed to the survey variant
        /// on GraficoLinhaBusiness; its catch uses the identical message, so the text alone does
        /// not say which of the two line charts failed.
        /// </summary>
        public Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaPesquisaHome(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<GraficoLinhaDTO>> ret = new Retorno<List<GraficoLinhaDTO>>();

            try
            {
                var retorno = new GraficoLinhaBusiness().SelectGraficoLinhaPesquisaHome(idEmpresa, idUsuario, tipo);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Gráfico";
            }
            return ret;
        }

        /// <summary>
        /// Progress chart with the same three simple filters as the line charts, served by
        /// GraficoProgressoBusiness and returning a list of progress points.
        /// </summary>
        public Retorno<List<GraficoProgressoDTO>> SelectGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<GraficoProgressoDTO>> ret = new Retorno<List<GraficoProgressoDTO>>();

            try
            {
                // The same business class also backs SelectComplementoGraficoProgresso below, but
                // each call builds its own instance, so the two results are fetched independently
                // and may be requested in either order.
                var retorno = new GraficoProgressoBusiness().SelectGraficoProgresso(idEmpresa, idUsuario, tipo);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Gráfico";
            }
            return ret;
        }

        /// <summary>
        /// Returns a single complement object rather than a list, for use next to the progress
        /// chart; on failure Data stays at the wrapper default instead of an empty list.
        /// </summary>
        public Retorno<ComplementoGraficoProgressoDTO> SelectComplementoGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<ComplementoGraficoProgressoDTO> ret = new Retorno<ComplementoGraficoProgressoDTO>();

            try
            {
                // Uses the same company, user and tipo values as SelectGraficoProgresso, so a
                // caller wanting matching figures must pass identical arguments to both.
                var retorno = new GraficoProgressoBusiness().SelectComplementoGraficoProgresso(idEmpresa, idUsuario, tipo);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Gráfico";
            }
            return ret;
        }

        /// <summary>
        /// First of the operations taking the wide filter set: company and user as single ids,
        /// eleven id arrays for hierarchy levels, people and forms, and a date range. The arrays
        /// and dates reach the business layer untouched; no check is made here for null or empty
        /// arrays or for DataInicio being after DataTermino.
        /// </summary>
        public Retorno<List<SelectGraficoAderenciaPassoDTO>> SelectGraficoAderenciaPasso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectGraficoAderenciaPassoDTO>> ret = new Retorno<List<SelectGraficoAderenciaPassoDTO>>();

            try
            {
                // Arguments are forwarded positionally in exactly the declared order; because all
                // eleven arrays share the type int[], swapping two of them compiles without error
                // and silently changes the filter.
                var retorno = new SelectGraficoAderenciaPassoBusiness().SelectGraficoAderenciaPasso(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
            IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                // Fixed text specific to this chart, so a caller can tell a failure here apart
                // from the other graph operations.
                ret.Mensagem = "erro ao retornar gráfico de aderencia por passo";
            }
            return ret;
        }


        /// <summary>
        /// Meta versus real percentage for coaching, with the same thirteen parameters in the same
        /// order as SelectGraficoAderenciaPasso, so one filter object on the client can feed every
        /// operation of this shape.
        /// </summary>
        public Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealCoaching(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectPorcentagemMetaRealDTO>> ret = new Retorno<List<SelectPorcentagemMetaRealDTO>>();

            try
            {
                // SelectPorcentagemMetaRealCoachingBusiness is also used by
                // SelectMetaRealCoachingSelsara; each operation still creates its own instance.
                var retorno = new SelectPorcentagemMetaRealCoachingBusiness().SelectPorcentagemMetaRealCoaching(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
            IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Meta Real Coaching!";
            }
            return ret;
        }

        /// <summary>
        /// Variant of the coaching meta versus real query returning its own DTO type, built by the
        /// same business class as SelectPorcentagemMetaRealCoaching.
        /// </summary>
        public Retorno<List<SelectMetaRealCoachingSelsaraDTO>> SelectMetaRealCoachingSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        { 
            Retorno<List<SelectMetaRealCoachingSelsaraDTO>> ret = new Retorno<List<SelectMetaRealCoachingSelsaraDTO>>();

            try
            {
                var retorno = new SelectPorcentagemMetaRealCoachingBusiness().SelectMetaRealCoachingSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
            IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                // Same text as the catch in SelectPorcentagemMetaRealCoaching, so an error message
                // alone cannot show which of these two coaching queries raised it.
                ret.Mensagem = "erro ao retornar Meta Real Coaching!";
            }
            return ret;
        }

        /// <summary>
        /// Meta versus real percentage for surveys; it shares the SelectPorcentagemMetaRealDTO
        /// result type with the coaching version but is computed by a separate business class.
        /// </summary>
        public Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectPorcentagemMetaRealDTO>> ret = new Retorno<List<SelectPorcentagemMetaRealDTO>>();

            try
            {
                // Same positional forwarding as the other wide filter operations; keep the
                // parameter order in sync if either signature changes.
                var retorno = new SelectPorcentagemMetaRealPesquisaBusiness().SelectPorcentagemMetaRealPesquisa(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
            IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Meta Real Pesquisa!";
            }
            return ret;
        }

        /// <summary>
        /// Returns one summary object rather than a list, taking the full filter set on a single
        /// line but in the same order as its neighbours.
        /// </summary>
        public Retorno<SelectCoachingIndicadorClientesDTO> SelectCoachingIndicadorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<SelectCoachingIndicadorClientesDTO> ret = new Retorno<SelectCoachingIndicadorClientesDTO>();

            try
            {
                // On failure the business message is returned; only an exception produces the
                // fixed aderencia text in the catch below.
                var retorno = new SelectCoachingIndicadorClientesBusiness().SelectCoachingIndicadorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar aderencia";
            }
            return ret;
        }

        /// <summary>
        /// Completed surveys grouped by survey type, taking the standard thirteen filter arguments
        /// and returning one DTO per group as produced by SelectRealizadoPorTipoPesquisaBusiness.
        /// </summary>
        public Retorno<List<SelectRealizadoPorTipoPesquisaDTO>> SelectRealizadoPorTipoPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectRealizadoPorTipoPesquisaDTO>> ret = new Retorno<List<SelectRealizadoPorTipoPesquisaDTO>>();

            try
            {
                var retorno = new SelectRealizadoPorTipoPesquisaBusiness().SelectRealizadoPorTipoPesquisa(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
               IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Pesquisa";
            }
            return ret;
        }

        /// <summary>
        /// First of five ranking operations that all return List of RankingPesquisaDTO and are all
        /// served by GraficosPesquisaBusiness; they differ only in which business method is called
        /// and in their catch message.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> ret = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                // The ranking order and any limit on the number of entries are whatever the
                // business method returns; this layer neither sorts nor trims the list.
                var retorno = new GraficosPesquisaBusiness().SelectRankRupturaPorProduto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar ranking ruptura por produto!";
            }
            return ret;
        }

        /// <summary>
        /// Ranking grouped by brand instead of by product, otherwise identical to
        /// SelectRankRupturaPorProduto in inputs, result type and flow.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> ret = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                var retorno = new GraficosPesquisaBusiness().SelectRankRupturaPorMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar ranking ruptura por marca!";
            }
            return ret;
        }

        /// <summary>
        /// Ranking grouped by client; the distinct catch message lets a caller tell it apart from
        /// the product and brand rankings.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> ret = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                var retorno = new GraficosPesquisaBusiness().SelectRankRupturaPorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar ranking ruptura por cliente!";
            }
            return ret;
        }

        /// <summary>
        /// Ranking of point of sale actions, built by the same GraficosPesquisaBusiness as the
        /// rupture rankings and returning the same DTO type.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> ret = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                var retorno = new GraficosPesquisaBusiness().SelectRankAcaoPDV(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar ranking ação no pdv!";
            }
            return ret;
        }

        /// <summary>
        /// Per client breakdown of the point of sale action ranking, taking the same filters as
        /// SelectRankAcaoPDV.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDVPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> ret = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                var retorno = new GraficosPesquisaBusiness().SelectRankAcaoPDVPorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar ranking ação no pdv por cliente!";
            }
            return ret;
        }

        /// <summary>
        /// Pie chart data for shelf share by brand; each SelectGraficoPizzaDTO entry is passed
        /// through as the business layer built it.
        /// </summary>
        public Retorno<List<SelectGraficoPizzaDTO>> SelectSharePorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario,
            DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectGraficoPizzaDTO>> ret = new Retorno<List<SelectGraficoPizzaDTO>>();
            
            try
            {
                // A new GraficosPesquisaBusiness is created here too, separate from the one used
                // by SelectSharePorMarcaCategoria, so the two share nothing between calls.
                var retorno = new GraficosPesquisaBusiness().SelectSharePorMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar share de gôndola por marca!";
            }
            return ret;
        }

        /// <summary>
        /// Shelf share broken down by brand and category, returning RetornoGraficoPizzaNiveisDTO
        /// entries instead of the flat pie slices of SelectSharePorMarca.
        /// </summary>
        public Retorno<List<RetornoGraficoPizzaNiveisDTO>> SelectSharePorMarcaCategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoGraficoPizzaNiveisDTO>> ret = new Retorno<List<RetornoGraficoPizzaNiveisDTO>>();

            try
            {
                var retorno = new GraficosPesquisaBusiness().SelectSharePorMarcaCategoria(IdEmpresa, IdUsuario, IdDiretoria, IdRegional,
                IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar share de gôndola por marca/categoria!";
            }
            return ret;
        }

        /// <summary>
        /// Coaching adherence chart filtered only by company and user, with no date range or
        /// hierarchy arrays, so any period or scope limits come from GraficosCoachingBusiness
        /// itself.
        /// </summary>
        public Retorno<List<SelectAderenciaCoachingDTO>> SelectAderenciaCoaching(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<SelectAderenciaCoachingDTO>> ret = new Retorno<List<SelectAderenciaCoachingDTO>>();

            try
            {
                // GraficosCoachingBusiness is used only by this operation in the class.
                var retorno = new GraficosCoachingBusiness().SelectAderenciaCoaching(IdEmpresa, IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar grafico de aderências!";
            }
            return ret;
        }

        /// <summary>
        /// Unlike the operations above, this one puts IdFilial before IdUsuario and filters by
        /// network, banner, client and user arrays instead of the hierarchy set, so callers cannot
        /// reuse the thirteen argument filter order here.
        /// </summary>
        public Retorno<List<IndicadorGenericoDTO>> SelectIndicadorGenerico(int IdEmpresa, int[] IdFilial, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<IndicadorGenericoDTO>> ret = new Retorno<List<IndicadorGenericoDTO>>();

            try
            {
                // Forwarded in the same order as declared, so IdFilial is the second argument of
                // the business call as well.
                var retorno = new GraficosPesquisaBusiness().SelectIndicadorGenerico(IdEmpresa, IdFilial, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios,
                                                                                     DataInicio, DataTermino);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os relatório de indicadores!";
            }
            return ret;
        }

        /// <summary>
        /// Column chart for one indicator type; IdTipoIndicador comes last, after the date range,
        /// and is passed through as a plain int without any range check.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectPesquisaPorIndicadorColuna(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoColunaDTO> ret = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                // On success the single RetornoGraficoColunaDTO is handed over as a whole; any
                // series inside it are shaped by the business method.
                var retorno = new GraficosPesquisaBusiness().SelectPesquisaPorIndicadorColuna(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                // This text is shared with SelectIndicadorGenerico and
                // SelectPesquisaCategoriaPorIndicador, so it identifies the indicator family but
                // not the exact operation.
                ret.Mensagem = "erro ao retornar os relatório de indicadores!";
            }
            return ret;
        }

        /// <summary>
        /// Pie chart of categories for one indicator type, with the same parameters and order as
        /// SelectPesquisaPorIndicadorColuna, so both can be called with one set of values to show
        /// two views of the same indicator.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectPesquisaCategoriaPorIndicador(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoPizzaDTO> ret = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                // Returns a single RetornoGraficoPizzaDTO rather than a list; on a business
                // failure Data keeps the value a new Retorno starts with.
                var retorno = new GraficosPesquisaBusiness().SelectPesquisaCategoriaPorIndicador(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);
                if (retorno.Sucesso)
                {
                    ret.Data = retorno.Data;
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }

            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar os relatório de indicadores!";
            }
            return ret;
        }

    }
}
