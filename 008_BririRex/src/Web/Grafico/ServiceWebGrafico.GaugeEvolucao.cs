/*
 * Exposes chart, gauge, calendar and grid queries as service operations, each a thin wrapper over
 * the same-named method of a freshly created GraficosPadraoBusiness object. Every method follows
 * one path: build an empty Retorno, call the business method with its arguments unchanged, then
 * copy Data if the business result reports success, or copy its Sucesso and Mensagem if it does
 * not. Any exception thrown while creating or calling the business object is caught and turned
 * into Sucesso false with a fixed text chosen per method. None of these methods reads or writes a
 * field, and each builds its own business object, so they need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using QualeMex.Graficos;
using ZenraVel.Retornos;
using ZenraVel;
using QualeMex.Relatorios;

namespace BririRex.Web.Grafico
{
	public partial class ServiceWebGrafico : IServiceWebGrafico
	{
        #region GraficosMobile

        #region gráficosChatsJs
        /// <summary>
        /// Forwards all nine filters unchanged and checks none of them, so null or empty arrays, or
        /// an end date before the start date, reach the business call as given.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // Built before the try so the catch can still fill and return it; on the success path
            // only Data is assigned, so Sucesso and Mensagem keep whatever values a new Retorno
            // starts with.
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                // A new business object per call means nothing held by one call's business object
                // carries over to the next request, here or in the other methods.
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectMetaRealPdvIdeal(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                // On success only Data is copied; any Mensagem the business result carries is not
                // passed on to the caller.
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    // On failure Data is not copied, so the caller gets the flag and text but none
                    // of the business payload. For example, a business result with Sucesso false
                    // and Mensagem "sem dados" comes back with exactly those two values and Data
                    // left at its default.
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Catches every exception, including one thrown by the constructor; the caller
                // receives only the fixed text below, never the exception's own message or stack
                // trace.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por metas";
            }
            return retorno;
        }

        /// <summary>
        /// Same wrapper shape and the same nine parameters as SelectMetaRealPdvIdeal; only the
        /// business method called and the text set on an exception differ.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealCliente(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoPDVIdealCliente(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por cliente";
            }
            return retorno;
        }

        /// <summary>
        /// Identical in shape to the two methods above, calling SelectGraficoPDVIdealGeral with the
        /// filters in the same order they are declared.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealGeral(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoPDVIdealGeral(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por geral";
            }
            return retorno;
        }

        /// <summary>
        /// Returns the same list of GraficosChatsJsDTO as the three methods above, so a client can
        /// read its result the same way.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdealGauge(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectMetaRealPdvIdealGauge(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal meta real";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a list of JustificativaDashDTO rather than chart DTOs; the wrapping and error
        /// handling are otherwise the same, including leaving Data unset when the business result
        /// reports failure.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGrid(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<JustificativaDashDTO>> retBusiness = business.SelectPDVIdealRedeGrid(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por rede";
            }
            return retorno;
        }

        /// <summary>
        /// Takes the same nine filters as SelectPDVIdealRedeGrid and returns the same DTO list;
        /// only the business method and the exception text differ.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGerenteFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<JustificativaDashDTO>> retBusiness = business.SelectPDVIdealRedeGerenteFilial(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal po gerente filail";
            }
            return retorno;
        }

        /// <summary>
        /// The sixth parameter is a single int IdSuperior instead of an int[] promoter list, and it
        /// goes in the same position to the business call, so a client must send one value here,
        /// not an array.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeCoordenador(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // The arguments keep the declared order; IdSuperior sits where the sibling methods
                // pass IdPromotor.
                Retorno<List<JustificativaDashDTO>> retBusiness = business.SelectPDVIdealRedeCoordenador(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdSuperior, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por coordenador";
            }
            return retorno;
        }


        #region Gauge

        /// <summary>
        /// Uses a reduced filter set with no cargo or promoter arrays: empresa, usuario, regional,
        /// filial and formulario, then the two dates.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoGaugeAgendaMetaReal(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoGaugeAgendaMetaReal(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Takes both a single IdEmpresa and an IdEmpresas array, plus IdUsuarios, IdPredio and
        /// IdAmbiente.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // Every filter array is int[], so swapping two of them in this call would still
                // compile but would pass one filter's ids in another filter's place; the dates sit
                // between IdFormulario and IdPredio.
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoMetaRealFacilities(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdFormulario, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // This message is the same as the one used by the evolution, ZalraLor and EPI
                // endpoints below.
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }
        #endregion Gauge

        #region Evolução
        /// <summary>
        /// valorTipo comes first and is passed through without any check; the values it accepts and
        /// their meaning are decided by the business method.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaReal(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // Argument order matches the declaration: valorTipo, then empresa, usuario,
                // regional, filial, cargo and usuarios, then the dates.
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoEvolucaoAgendaMetaReal(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a single GraficosChartsJSColunaDTO instead of a list, so when the business
        /// result fails Data stays at the default a new Retorno gives it.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoProdutividadeZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // The business method returns the same single-object Retorno type, which is what
                // allows its Data to be assigned straight across below.
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoProdutividadeZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // This message names "Meta Real" even though the chart is productivity. The text
                // is shared with the other ZalraLor endpoints.
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same parameters, single-column DTO result and handling as
        /// SelectGraficoProdutividadeZalraLor; only the business method differs.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoBotijaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoQuantitativoBotijaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same parameters and handling as the method above, forwarding to
        /// SelectGraficoQuantitativoCaminhaoZalraLor.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoCaminhaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoQuantitativoCaminhaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same parameters and handling as the other ZalraLor column charts, forwarding to
        /// SelectGraficoAbsenteismoZalraLor.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoAbsenteismoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoAbsenteismoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Takes no parameters, so no empresa, usuario or date filter reaches the business call
        /// from here; any scoping happens inside that method.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoExposicaoZalraLor()
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // Called with no arguments, matching the parameterless business method.
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoExposicaoZalraLor();
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Takes the full ZalraLor filter set again, unlike SelectGraficoExposicaoZalraLor just
        /// above, which takes none.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoCurvaExposicaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<GraficosChartsJSColunaDTO> retBusiness = business.SelectGraficoCurvaExposicaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Adds IdPredio and IdAmbiente after the dates; unlike SelectGraficoMetaRealFacilities it
        /// takes valorTipo and has no IdEmpresas array.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealFacilities(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // The two facilities arrays are passed last, after DataTermino, in the same order
                // they are declared.
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoEvolucaoAgendaMetaRealFacilities(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, IdPredio, IdAmbiente);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }


        /// <summary>
        /// Takes no valorTipo and adds IdRede, IdBandeira and IdCliente between IdFilial and
        /// IdCargo, giving eleven parameters in all.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealUF(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoEvolucaoAgendaMetaRealUF(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        #endregion Evolução

        #region EPI

        /// <summary>
        /// Takes only empresa and usuario, with no date range or other filter, so any period or
        /// scope is chosen inside the business method.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoUsuarioSemAssinaturaEPI(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<GraficosChatsJsDTO>> retBusiness = business.SelectGraficoUsuarioSemAssinaturaEPI(IdEmpresa, IdUsuario);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Uses the same fixed text as the evolution and ZalraLor methods, so the text
                // alone does not show which chart failed.
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        #endregion EPI

        #endregion gráficosChatsJs
        #region Calendario
        /// <summary>
        /// Returns calendar events (EventoCalendarioDTO) and takes the same nine filters, in the
        /// same order, as the PDV ideal chart methods.
        /// </summary>
        public Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaReal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EventoCalendarioDTO>> retorno = new Retorno<List<EventoCalendarioDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<EventoCalendarioDTO>> retBusiness = business.SelectCalendarioMetaReal(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The calendar methods use their own text, which names the calendar rather than a
                // chart.
                retorno.Mensagem = "erro ao retornar calendário Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Adds IdPredio and IdAmbiente after the dates to the nine calendar filters and forwards
        /// all eleven in declared order.
        /// </summary>
        public Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            Retorno<List<EventoCalendarioDTO>> retorno = new Retorno<List<EventoCalendarioDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<EventoCalendarioDTO>> retBusiness = business.SelectCalendarioMetaRealFacilities(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino, IdPredio, IdAmbiente);
                if (retBusiness.Sucesso)
                {
                    // On success only the event list is copied, exactly as in the chart methods.
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar calendário Meta Real";
            }
            return retorno;
        }
        #endregion
        #region Grids
        /// <summary>
        /// Takes the same seven filters as SelectGraficoGaugeAgendaMetaReal and returns
        /// JustificativaDashDTO rows.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectJustificativaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                Retorno<List<JustificativaDashDTO>> retBusiness = business.SelectJustificativaDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Adds IdFacilitiesCronograma, IdPredio and IdAmbiente before the dates, so here the dates
        /// come last, unlike the other facilities methods, where they come before predio and
        /// ambiente.
        /// </summary>
        public Retorno<List<FacilitiesDashDTO>> SelectFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, int[] IdPredio, int[] IdAmbiente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<FacilitiesDashDTO>> retorno = new Retorno<List<FacilitiesDashDTO>>();
            try
            {
                MibeTec.Graficos.GraficosPadraoBusiness business = new MibeTec.Graficos.GraficosPadraoBusiness();
                // Forwards all ten arguments in declared order; a client that sends the dates in
                // the position used by the other facilities methods would not match this
                // signature.
                Retorno<List<FacilitiesDashDTO>> retBusiness = business.SelectFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, IdPredio, IdAmbiente, DataInicio, DataTermino);
                if (retBusiness.Sucesso)
                {
                    retorno.Data = retBusiness.Data;
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Uses the same text as SelectJustificativaDash, so a caller cannot tell from the
                // message alone which of the two grids failed.
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }
        #endregion Grids

        #endregion

    }
}
