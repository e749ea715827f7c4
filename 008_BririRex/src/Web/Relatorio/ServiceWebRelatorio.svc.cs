/*
 * Exposes report, dashboard and image-gallery queries as service operations, each a thin wrapper
 * over the RelatorioBusiness method of the same name. The constructor loads image URL settings
 * from the application configuration into fields. Most image operations pass one or both of these
 * URLs to the business layer after the caller's filters. Every operation follows one path: build
 * an empty Retorno, create a fresh RelatorioBusiness, forward the arguments, then copy Data on
 * success or Sucesso and Mensagem on failure. Any exception on that path is swallowed and becomes
 * a failed Retorno with a fixed message, so callers never see exception details.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using MibeTec.Relatorios;
using QualeMex.Global;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Relatorios;

namespace BririRex.Web.Relatorio
{
    public partial class ServiceWebRelatorio : IServiceWebRelatorio
    {
        /// <summary>
        /// Set once in the constructor from application settings. ConfigurationManager.AppSettings
        /// returns null for a missing key, so this and the other URL fields hold null when a key is
        /// absent, and no error is raised.
        /// </summary>
        private string caminhoImagem;
        private string caminhoImagemPonto;
        /// <summary>
        /// Base URL for evaluation images. It is forwarded as a trailing argument to every image
        /// operation except SelectGaleriaImagensCronograma, which receives only the
        /// indicator-feature select URL.
        /// </summary>
        private string caminhoImagemAvaliacao;
        private string caminhoInsertImagemFuncionalidadeIndicador;
        /// <summary>
        /// Select URL for indicator-feature images. It goes after caminhoImagemAvaliacao to
        /// SelectGaleriaImagensPeriodoGeral and its Facilities variant, and on its own to
        /// SelectGaleriaImagensCronograma.
        /// </summary>
        private string caminhoSelectImagemFuncionalidadeIndicador;

        /// <summary>
        /// Reads all five settings at construction, so each instance keeps the values it saw then.
        /// No other member in this class writes these fields, so they act as read-only
        /// configuration for the lifetime of the instance.
        /// </summary>
        public ServiceWebRelatorio()
        {
            caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
            caminhoImagemPonto = ConfigurationManager.AppSettings["UrlSelectImagemPonto"];
            caminhoImagemAvaliacao = ConfigurationManager.AppSettings["UrlSelectImagemAvaliacao"];
            caminhoInsertImagemFuncionalidadeIndicador = ConfigurationManager.AppSettings["UrlInsertImagemFuncionalidadeIndicador"];
            caminhoSelectImagemFuncionalidadeIndicador = ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"];
        }

        /// <summary>
        /// Forwards the company, user and client filter unchanged. IdCliente may be null or empty
        /// and is not checked here, so how such a filter is treated is up to RelatorioBusiness.
        /// Unlike the image operations, this one passes no configured URL.
        /// </summary>
        public Retorno<List<IndicadoresHomeDTO>> SelectIndicadoresHome(int IdEmpresa, int IdUsuario, int[] IdCliente)
        {
            Retorno<List<IndicadoresHomeDTO>> retorno = new Retorno<List<IndicadoresHomeDTO>>();
            try
            {
                // A new business object is created per call, so nothing is reused across requests.
                // A failure in its constructor is caught by the same handler as a failure in the
                // query.
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<IndicadoresHomeDTO>> retornoTemp = relatorioBusiness.SelectIndicadoresHome(IdEmpresa, IdUsuario, IdCliente);


                // On success only Data is copied: Sucesso keeps whatever a new Retorno starts
                // with, and any Mensagem from the business layer is dropped. On failure the
                // reverse holds. For example, a business result with Sucesso false and a message
                // yields a response with Sucesso false, that message, and Data left at its initial
                // value.
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }



            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao retornar a lista de indicadores"; }
            // Reached both normally and after the catch. An exception from the business
            // constructor or query gives Sucesso false with a fixed message, and the exception
            // object itself is discarded, so its details are not logged or returned here.
            return retorno;
        }

        /// <summary>
        /// IdAvaliacao is an array, so several evaluations can be requested in one call; a null or
        /// empty array is forwarded as is. The arguments keep the caller's order, with the
        /// evaluation image URL appended last.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagem(int IdTipoAvaliacaoImagem, int IdTipoFormulario, int[] IdAvaliacao, int IdUsuario)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectAvaliacaoImagem(IdTipoAvaliacaoImagem,IdTipoFormulario, IdAvaliacao, IdUsuario, caminhoImagemAvaliacao);
                // Same copy rule as the other operations: Data only on success, flag and message
                // only on failure.
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch(Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            // Every image operation uses this same fixed failure text, so a client cannot tell
            // from the message alone which image query failed.
            return retorno;
        }

        /// <summary>
        /// Selects by a GUID string instead of numeric ids. The string is forwarded without parsing
        /// or format checks, so rejecting a malformed or empty value is left to RelatorioBusiness.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagemGUID(string GUID, int IdUsuario)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectAvaliacaoImagemGUID(GUID, IdUsuario, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Takes a single IdAvaliacao, unlike the array in SelectAvaliacaoImagem, together with the
        /// same evaluation image URL.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoGaleriaImagem(int IdAvaliacao, int IdUsuario)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectAvaliacaoGaleriaImagem(IdAvaliacao, IdUsuario, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }
        /// <summary>
        /// Takes a date range plus eleven hierarchy and client filter arrays, forwarded in the same
        /// order with the evaluation image URL appended. DataInicio and DataTermino are not
        /// compared here, so an inverted range reaches the business layer unchanged.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodo(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                // The argument order must match RelatorioBusiness exactly. Because most filters
                // share the type int[], swapping two of them still compiles and silently applies a
                // filter to the wrong dimension.
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensPeriodo(DataInicio, DataTermino, IdUsuario , IdEmpresa
                                                                                                        , IdDiretoria ,IdRegional , IdFilial ,IdDiretor,IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor,IdPromotor, IdBandeira, IdRede , IdCliente, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Same filters as SelectGaleriaImagensPeriodo, plus a GUID string array placed after
        /// IdCliente and before the URL. A null or empty GUID array is passed through unchanged.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensGUID(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string[] GUID)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensGUID(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, GUID, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Extends the period filters with IdCargo, placed between IdPromotor and IdBandeira, and a
        /// scalar IdTipoIndicador. It is one of two operations that pass both configured image
        /// URLs, with the evaluation URL first.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeral(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                // The two URL arguments are adjacent strings, so swapping them would compile
                // without warning. Keep caminhoImagemAvaliacao before
                // caminhoSelectImagemFuncionalidadeIndicador, as in the Facilities variant.
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensPeriodoGeral(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao, caminhoSelectImagemFuncionalidadeIndicador);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!";  }
            return retorno;
        }

        /// <summary>
        /// Returns RelatorioCronogramaImagemDTO rows rather than the evaluation DTO. It takes a
        /// narrower filter set of IdCliente, IdCargo and IdUsuarios and passes only the
        /// indicator-feature URL. The scalar IdUsuario and the array IdUsuarios go in separate
        /// positions.
        /// </summary>
        public Retorno<List<RelatorioCronogramaImagemDTO>> SelectGaleriaImagensCronograma(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdTipoIndicador)
        {
            Retorno<List<RelatorioCronogramaImagemDTO>> retorno = new Retorno<List<RelatorioCronogramaImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                // IdUsuario and IdUsuarios differ by one letter but have different types and
                // positions here; keep them in this order when editing the call.
                Retorno<List<RelatorioCronogramaImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensCronograma(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdCliente, IdCargo, IdUsuarios, IdTipoIndicador, caminhoSelectImagemFuncionalidadeIndicador);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Its parameter list is identical to SelectGaleriaImagensPeriodoGeral, including both URLs
        /// in the same order. Only the business method called differs.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeralFacilities(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                // The trailing URL pair mirrors SelectGaleriaImagensPeriodoGeral, evaluation URL
                // first and indicator-feature URL second.
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensPeriodoGeralFacilities(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao, caminhoSelectImagemFuncionalidadeIndicador);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Like SelectGaleriaImagensPeriodo, but with IdTipoIndicador after IdCliente. It has no
        /// IdCargo filter and passes only the evaluation image URL.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensSelsara(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensSelsara(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        /// <summary>
        /// Same filters as SelectGaleriaImagensPeriodoGeral, including IdCargo and IdTipoIndicador,
        /// but it passes only the evaluation image URL.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRia(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensQuadaRia(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }
        /// <summary>
        /// Same parameters as SelectGaleriaImagensQuadaRia. Only the business method called
        /// differs.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRiaAbastecimento(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador)
        {
            Retorno<List<RelatorioAvaliacaoImagemDTO>> retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                // Passes only caminhoImagemAvaliacao, matching SelectGaleriaImagensQuadaRia. The
                // indicator-feature URL is not sent.
                Retorno<List<RelatorioAvaliacaoImagemDTO>> retornoTemp = relatorioBusiness.SelectGaleriaImagensQuadaRiaAbastecimento(DataInicio, DataTermino, IdUsuario, IdEmpresa
                                                                                                        , IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagemAvaliacao);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Imagens!"; }
            return retorno;
        }

        #region[Dash]

        /// <summary>
        /// Returns the dashboard as a single string produced by RelatorioBusiness. This layer
        /// neither parses nor validates it, so an empty or null string on success reaches the
        /// caller as a successful result.
        /// </summary>
        public Retorno<string> SelectDashBoard(int idEmpresa, int idUsuario)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                // The variable name differs from the other operations, but it is the same
                // RelatorioBusiness type, created fresh per call.
                RelatorioBusiness dashBoardBusiness = new RelatorioBusiness();

                Retorno<string> retornoTemp = dashBoardBusiness.SelectDashBoard(idEmpresa, idUsuario);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                // Each dashboard operation sets its own failure text in a multi-line catch.
                // SelectIndicadoresDashBoard and SelectIndicadoresHomeCliente share the same text,
                // however, so only some of these messages identify the failing call.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar DashBoard";
            }

            return retorno;
        }


        /// <summary>
        /// Same shape as SelectDashBoard, a string result keyed by company and user, but it calls a
        /// different business method and uses its own failure text.
        /// </summary>
        public Retorno<string> SelectPaginaPainel(int idEmpresa, int idUsuario)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                RelatorioBusiness dashBoardBusiness = new RelatorioBusiness();

                Retorno<string> retornoTemp = dashBoardBusiness.SelectPaginaPainel(idEmpresa, idUsuario);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Painel";
            }

            return retorno;
        }

        /// <summary>
        /// tipo is a string forwarded unchanged, with no allowed values enforced here. An
        /// unrecognised or null tipo is handled, or not, by the business layer.
        /// </summary>
        public Retorno<List<IndicadoresDashBoardDTO>> SelectIndicadoresDashBoard(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<IndicadoresDashBoardDTO>> retorno = new Retorno<List<IndicadoresDashBoardDTO>>();

            try
            {
                RelatorioBusiness dashBoardBusiness = new RelatorioBusiness();

                Retorno<List<IndicadoresDashBoardDTO>> retornoTemp = dashBoardBusiness.SelectIndicadoresDashBoard(idEmpresa, idUsuario, tipo);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Same failure text as SelectIndicadoresHomeCliente, so the message alone does not
                // say which of the two failed.
                retorno.Mensagem = "Erro ao retornar Indicadores";
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same idEmpresa, idUsuario and tipo signature as the indicator operations and
        /// returns RankMetaRealDTO rows. The same string tipo rule applies.
        /// </summary>
        public Retorno<List<RankMetaRealDTO>> SelectRankMetaRealHome(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<RankMetaRealDTO>> retorno = new Retorno<List<RankMetaRealDTO>>();

            try
            {
                RelatorioBusiness dashBoardBusiness = new RelatorioBusiness();

                Retorno<List<RankMetaRealDTO>> retornoTemp = dashBoardBusiness.SelectRankMetaRealHome(idEmpresa,idUsuario,tipo);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Aderência Meta Real!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns IndicadoresClienteDashBoardDTO rows selected by a tipo string. Compare
        /// SelectIndicadoresHome, which filters by a client id array instead.
        /// </summary>
        public Retorno<List<IndicadoresClienteDashBoardDTO>> SelectIndicadoresHomeCliente(int idEmpresa, int idUsuario, string tipo)
        {
            Retorno<List<IndicadoresClienteDashBoardDTO>> retorno = new Retorno<List<IndicadoresClienteDashBoardDTO>>();

            try
            {
                RelatorioBusiness dashBoardBusiness = new RelatorioBusiness();

                Retorno<List<IndicadoresClienteDashBoardDTO>> retornoTemp = dashBoardBusiness.SelectIndicadoresHomeCliente(idEmpresa, idUsuario, tipo);

                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Indicadores";
            }

            return retorno;
        }
        #endregion

        /// <summary>
        /// Returns a DataSet rather than typed DTOs, so the table and column layout comes entirely
        /// from RelatorioBusiness and this service adds no schema of its own. Here the dates come
        /// last, whereas in the gallery operations they come first.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<DataSet> retornoTemp = relatorioBusiness.SelectRelatorioPesquisaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico"; }
            // All five DataSet operations in this class use this same failure text, including the
            // execution and evaluation reports, so callers cannot tell them apart by message.
            return retorno;
        }

        /// <summary>
        /// Uses a reduced filter set of IdDiretoria, IdRegional, IdFilial and IdPromotor, without
        /// IdDiretor, the manager arrays, IdSupervisor or IdCargo, followed by the date range.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaDegustadoraCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<DataSet> retornoTemp = relatorioBusiness.SelectRelatorioPesquisaDegustadoraCoopAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico"; }
            return retorno;
        }

        /// <summary>
        /// Signature identical to SelectRelatorioPesquisaDegustadoraCoopAnalitico. Only the
        /// business method called differs.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaRepositorCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<DataSet> retornoTemp = relatorioBusiness.SelectRelatorioPesquisaRepositorCoopAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico"; }
            return retorno;
        }

        /// <summary>
        /// Takes the same hierarchy arrays as SelectRelatorioPesquisaAnalitico minus IdCargo, with
        /// the date range last.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioExecucaoAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<DataSet> retornoTemp = relatorioBusiness.SelectRelatorioExecucaoAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico"; }
            return retorno;
        }

        /// <summary>
        /// Has the widest DataSet filter set: the hierarchy arrays, IdCargo, then IdBandeira,
        /// IdRede and IdCliente, followed by the date range. All filters are forwarded in
        /// declaration order without checks.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                RelatorioBusiness relatorioBusiness = new RelatorioBusiness();
                Retorno<DataSet> retornoTemp = relatorioBusiness.SelectAvaliacaoPesquisaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional
                                                                                                        , IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
                if (retornoTemp.Sucesso)
                {
                    retorno.Data = retornoTemp.Data;
                }
                else
                {
                    retorno.Sucesso = retornoTemp.Sucesso;
                    retorno.Mensagem = retornoTemp.Mensagem;
                }
            }
            catch (Exception) { retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Relatório Pesquisa Analitico"; }
            return retorno;
        }

    }
}
