/*
 * Exposes chart and indicator queries by passing each call straight to a business object and
 * re-wrapping its answer in a fresh ZenraVel.Retornos.Retorno of the same element type. Every
 * method follows one path: build an empty result, call GraficosPesquisaBusiness (or
 * GraficosCoachingBusiness for SelectCoachingMediaPromotor) with its arguments unchanged, then
 * copy Data when dados.Sucesso is true, or copy Sucesso and Mensagem when it is false. Any
 * exception on that path is caught and turned into Sucesso = false plus a fixed message, so these
 * methods hand callers a Retorno instead of throwing. The file declares no fields and builds a new
 * business instance per call, so none of its methods depends on another having run first.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using MibeTec.Graficos;
using QualeMex.Graficos;
using QualeMex.Graficos.Selsara;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {
        #region Relatório Performance

        /// <summary>
        /// Takes an IdFilial array but a single IdUsuario, plus IdTipoIndicador, and passes all of
        /// them to the business layer unchanged. Nothing is checked here: a null IdFilial, or a
        /// DataInicio later than DataTermino, reaches the business call exactly as given.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectPesquisaPorIndicadorColunaDeitado(Int32 IdEmpresa, Int32[] IdFilial, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino, Int32 IdTipoIndicador)
        {
            // Starts empty. Whatever Sucesso, Mensagem and Data a new Retorno holds is what the
            // caller receives for any field this method does not overwrite below.
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                // The business object is created for this call only and then dropped. If the call
                // returns null, reading dados.Sucesso throws a NullReferenceException, and the
                // catch below turns it into the fixed error message.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectPesquisaPorIndicadorColunaDeitado(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

                if (dados.Sucesso)
                {
                    // Only Data is copied on this path. Sucesso and Mensagem keep the values the
                    // new Retorno started with, so any Mensagem the business layer sent along with
                    // a success is dropped.
                    grafico.Data = dados.Data;
                }
                else
                {
                    // Data is not copied on failure, so the caller gets the Retorno's initial Data
                    // rather than any partial result the business layer may have attached.
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is dropped without being logged or rethrown, and every kind of
                // exception gives the same text. For example, a failing query and a null dados
                // both produce Sucesso false with the message below.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            // Single exit for all three outcomes (business success, business failure and
            // exception), so the caller always gets a Retorno instance back.
            return grafico;
        }

        /// <summary>
        /// Same parameters and wrapping as SelectPesquisaPorIndicadorColunaDeitado, but it calls a
        /// different business method. Anything that makes the two results differ comes from the
        /// business layer, not from this wrapper.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectPesquisaMediaPorIndicadorColunaDeitado(Int32 IdEmpresa, Int32[] IdFilial, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino, Int32 IdTipoIndicador)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                // IdTipoIndicador is forwarded as a plain Int32 with no range check, so any value,
                // including zero or a negative one, reaches the business call.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectPesquisaMediaPorIndicadorColunaDeitado(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    // Sucesso and Mensagem are copied together, so on failure the caller sees the
                    // business layer's own Mensagem instead of the fixed catch text. Only the
                    // wording tells the two failure sources apart.
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }


        /// <summary>
        /// Takes both an IdUsuarios array and a single IdUsuario. Their types differ, so the
        /// compiler rejects a swap between them. DataInicio and DataTermino share a type, so
        /// swapping those compiles and is not checked here.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> SelectIndicadoresSelsara(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuarios, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO>();

            try
            {
                // Arguments go to the business method in the same order they arrive, including
                // IdUsuarios before IdUsuario.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> dados = new GraficosPesquisaBusiness().SelectIndicadoresSelsara(IdEmpresa, IdFilial, IdUsuarios, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Takes eight filter arrays plus IdUsuarios and one single IdUsuario, all forwarded by
        /// position in the declared order. The arrays share one type, so the compiler cannot catch
        /// two of them being swapped at a call site.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> SelectIndicadoresAlbetec(Int32 IdEmpresa, Int32[] IdDiretoria, Int32[] IdRegional, Int32[] IdFilial, Int32[] IdRede, Int32[] IdBandeira, Int32[] IdCliente, Int32[] IdCargo, Int32[] IdUsuarios, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // Returns the same DTO type as SelectIndicadoresSelsara, so clients can read both
            // results the same way.
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO>();

            try
            {
                // This wrapper neither inspects nor narrows the filter arrays. Null or empty
                // arrays such as IdDiretoria or IdCargo go to the business method as they are, and
                // how it treats them decides the result.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.Selsara.RetornoIndicadoresSelsaraDTO> dados = new GraficosPesquisaBusiness().SelectIndicadoresAlbetec(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // Uses the same fixed text as SelectIndicadoresSelsara, so clients cannot tell
                // from Mensagem which of the two calls threw.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        #endregion Relatório Performance

        #region Gráficos Agenda

        /// <summary>
        /// Here the single id is IdUsuarioLogado, the array is IdUsuario, and there is no date
        /// range. The business call receives them in the order IdEmpresa, IdFilial,
        /// IdUsuarioLogado, IdUsuario.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectUsuarioAtivosEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32 IdUsuarioLogado, Int32[] IdUsuario)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                // Because IdUsuario is an array here and an Int32 in some methods above, a caller
                // changing between overload-like methods must change the argument's type, not just
                // its value.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectUsuarioAtivosEmpresa(IdEmpresa, IdFilial, IdUsuarioLogado, IdUsuario);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // Reuses the indicator message even though this method takes no indicator or date
                // arguments. Clients matching on Mensagem get the same string as the performance
                // methods.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// The only method here whose element type is string and which takes neither filial nor
        /// user filters. On success Data is the business layer's string exactly as returned.
        /// </summary>
        public ZenraVel.Retornos.Retorno<string> SelectHunterPorEmpresa(Int32 IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<string> grafico = new ZenraVel.Retornos.Retorno<string>();

            try
            {
                // DataInicio and DataTermino are forwarded untouched. Any date truncation or range
                // rule belongs to the business layer.
                ZenraVel.Retornos.Retorno<string> dados = new GraficosPesquisaBusiness().SelectHunterPorEmpresa(IdEmpresa, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Returns RetornoGraficoColunaDTO, while SelectAgendasPlanejadasEmpresa takes identical
        /// parameters but returns RetornoGraficoColunaDeitadoDTO. Each element type is fixed by the
        /// matching business method's return type, so changing one side means changing the other.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectAgendasPorcentagemEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPorcentagemEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Same five parameters as SelectAgendasPorcentagemEmpresa. Only the business method called
        /// and the DTO type differ.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectAgendasPlanejadasEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPlanejadasEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// The one method in this file returning RetornoGraficoLinhaDTO. The wrapping is the same
        /// as elsewhere, so only the business method decides the shape of Data.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoLinhaDTO> SelectAgendasPorcentagemFilialEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoLinhaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoLinhaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoLinhaDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPorcentagemFilialEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // This catch uses its own message instead of the indicator text used by its
                // neighbours, so clients reading Mensagem see a different string for failures
                // here.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os gráficos de Filiais!";
            }

            return grafico;
        }

        /// <summary>
        /// Takes an IdFilial array but a single IdUsuario, like SelectEfetividadePesquisasUsuario,
        /// unlike the agenda methods around it that take IdUsuario as an array.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectGraficoEfetividadePesquisa(Int32 IdEmpresa, Int32[] IdFilial, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectGraficoEfetividadePesquisa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // Same fixed text as SelectAgendasPorcentagemSemanal, SelectGraficoMetaReal and
                // SelectEfetividadePesquisasUsuario. An exception in any of them produces an
                // identical Mensagem.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os gráficos de Efetividade Pesquisa!";
            }

            return grafico;
        }

        /// <summary>
        /// Same parameter list as SelectAgendasPorcentagemEmpresa. Only the business method called
        /// differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectAgendasPorcentagemSemanal(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPorcentagemSemanal(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // Shares its message with SelectGraficoEfetividadePesquisa, so Mensagem alone does
                // not show which of these calls threw.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os gráficos de Efetividade Pesquisa!";
            }

            return grafico;
        }


        /// <summary>
        /// Same parameters and DTO as SelectAgendasPorcentagemSemanal. The business method
        /// SelectGraficoMetaReal alone determines what Data contains.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectGraficoMetaReal (Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            { 
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectGraficoMetaReal(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in the methods above, the caught exception's own message is not passed on.
                // Only this fixed text reaches the caller.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os gráficos de Efetividade Pesquisa!";
            }

            return grafico;
        }


        /// <summary>
        /// The single-IdUsuario counterpart of the agenda queries. It passes one user id, not an
        /// array, to the business layer.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectEfetividadePesquisasUsuario(Int32 IdEmpresa, Int32[] IdFilial, Int32 IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();
            try
            { 
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectEfetividadePesquisasUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                // Shares the fixed text with SelectGraficoEfetividadePesquisa, so Mensagem alone
                // does not tell the two calls apart.
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os gráficos de Efetividade Pesquisa!";
            }

            return grafico;
        }

        /// <summary>
        /// Same parameter list as SelectAgendasPlanejadasEmpresa and the same DTO type. Only the
        /// business method differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectAgendasExecutadasPeriodoEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                // No range check happens here, so an empty IdUsuario array reaches the business
                // call unchanged, and the business method alone decides what an empty filter
                // means.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectAgendasExecutadasPeriodoEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Same five parameters and ColunaDeitado DTO as the neighbouring agenda methods. Only the
        /// business method called differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectAgendasHorasTrabalhadasEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectAgendasHorasTrabalhadasEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Differs from SelectAgendasPermanenciaLojaUsuario only by the business method it calls.
        /// Both share a signature and the same wrapping.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPermanenciaLojaEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// See SelectAgendasPermanenciaLojaEmpresa. The parameters are identical, so a caller
        /// switching between the two changes only the method name.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaUsuario(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectAgendasPermanenciaLojaUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }


        /// <summary>
        /// Returns RetornoGraficoPizzaDTO and pairs with SelectCheckOutForaRaioEmpresa, which has
        /// the same signature but calls a different business method.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> SelectCheckInForaRaioEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> dados = new GraficosPesquisaBusiness().SelectCheckInForaRaioEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    // As in every method here, Data is reassigned from the business result, so the
                    // caller receives whatever object dados.Data holds.
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Same signature and DTO as SelectCheckInForaRaioEmpresa. Only the business method
        /// differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> SelectCheckOutForaRaioEmpresa(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> dados = new GraficosPesquisaBusiness().SelectCheckOutForaRaioEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                // Reuses the indicator message, so a failure here and one in
                // SelectCheckInForaRaioEmpresa look identical to a client.
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }
        #endregion Gráficos Agenda

        #region Charts Leads

        /// <summary>
        /// First of the lead charts. It returns RetornoGraficoColunaDTO and takes the same five
        /// parameters as most agenda charts.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectLeadsPorMes(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectLeadsPorMes(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                // The lead charts reuse the indicator message text rather than a lead-specific
                // one.
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// Pizza DTO like SelectLeadsPorTipoOrigem. Both take identical parameters and differ only
        /// in the business method called.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> SelectLeadsPorTipoFase(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> dados = new GraficosPesquisaBusiness().SelectLeadsPorTipoFase(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// See SelectLeadsPorTipoFase. Only the business method called differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> SelectLeadsPorTipoOrigem(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> dados = new GraficosPesquisaBusiness().SelectLeadsPorTipoOrigem(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        /// <summary>
        /// The only lead chart returning RetornoGraficoColunaDeitadoDTO. The wrapper does not
        /// convert DTO types, so this comes straight from the business method's return type.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> SelectLeadsPorUsuario(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO> dados = new GraficosPesquisaBusiness().SelectLeadsPorUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }




        /// <summary>
        /// Pizza DTO with the same five parameters as the other lead charts, forwarded in the same
        /// order.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> SelectHistoricoLeadsPorAtividade(Int32 IdEmpresa, Int32[] IdFilial, Int32[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoPizzaDTO> dados = new GraficosPesquisaBusiness().SelectHistoricoLeadsPorAtividade(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                // Same fixed text as the other lead and indicator methods, so the failing call is
                // not identified in Mensagem.
                grafico.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return grafico;
        }

        #endregion Charts Leads

        #region Gráficos Coaching

        /// <summary>
        /// The only method here that calls GraficosCoachingBusiness. Its parameter order also
        /// differs from the rest, starting with IdUsuario before IdEmpresa. Both are Int32, so
        /// swapping them at a call site compiles silently.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectCoachingMediaPromotor(Int32 IdUsuario, Int32 IdEmpresa, Int32[] IdPromotor, Int32[] IdFilial, Int32[] IdRegional, DateTime DataInicio, DateTime DataTermino, Int32 IdCargo)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                // IdPromotor, IdFilial and IdRegional are all Int32 arrays forwarded by position,
                // so their order here must match the business method's order exactly.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosCoachingBusiness().SelectCoachingMediaPromotor(IdUsuario, IdEmpresa, IdPromotor, IdFilial, IdRegional, DataInicio, DataTermino, IdCargo);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                // Uses the generic chart message shared with SelectGraficoSharePeriodo rather than
                // the indicator text.
                grafico.Mensagem = "erro ao retornar os gráficos!";
            }

            return grafico;
        }

        /// <summary>
        /// Has exactly the same signature as SelectCoachingMediaPromotor but calls
        /// GraficosPesquisaBusiness, not GraficosCoachingBusiness. Moving it between business
        /// classes changes only this call.
        /// </summary>
        public ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> SelectGraficoSharePeriodo(Int32 IdUsuario, Int32 IdEmpresa, Int32[] IdPromotor, Int32[] IdFilial, Int32[] IdRegional, DateTime DataInicio, DateTime DataTermino, Int32 IdCargo)
        {
            ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> grafico = new ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO>();

            try
            {
                // IdCargo is a single Int32 here while other methods take it as an array. It is
                // forwarded last, in the same position as in SelectCoachingMediaPromotor.
                ZenraVel.Retornos.Retorno<QualeMex.Graficos.RetornoGraficoColunaDTO> dados = new GraficosPesquisaBusiness().SelectGraficoSharePeriodo(IdUsuario, IdEmpresa, IdPromotor, IdFilial, IdRegional, DataInicio, DataTermino, IdCargo);

                if (dados.Sucesso)
                {
                    grafico.Data = dados.Data;
                }
                else
                {
                    grafico.Sucesso = dados.Sucesso;
                    grafico.Mensagem = dados.Mensagem;
                }
            }
            catch (Exception)
            {
                grafico.Sucesso = false;
                // Same message as SelectCoachingMediaPromotor, so a client cannot tell from
                // Mensagem which coaching call threw.
                grafico.Mensagem = "erro ao retornar os gráficos!";
            }

            // Returned whether the business call succeeded, failed or threw, matching every other
            // method in this file.
            return grafico;
        }

        #endregion Gráficos Coaching
    }
}
