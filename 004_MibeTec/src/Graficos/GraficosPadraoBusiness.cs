/*
 * Serves dashboard, chart, calendar and grid queries as a thin layer over
 * GraficosPadraoRepositorio, plus one query on AvaliacaoPerformanceRepositorio. Each public method
 * creates a new Retorno<T>, passes its arguments in the order received to the repository method of
 * the same name, and stores the result in Data. Any exception from the repository is caught, so
 * callers never see a thrown exception for a failed query. Instead they get Sucesso set to false
 * and a fixed Mensagem text. Methods differ only in how a failure is recorded: some log through
 * ErroBusiness.IncluirErro under the caller's IdUsuario, some log under user id 0, and some log
 * nothing. The class holds no state of its own besides the two repositories built in the
 * constructor, so its methods can be called in any order.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Graficos;
using QualeMex.Sports;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Graficos;
using BelreVik.Sports;
using Dorvolix = QualeMex.Graficos.Dorvolix;
using Garsator = QualeMex.Graficos.Garsator;
using System;
using System.Collections.Generic;
using System.Data;

namespace MibeTec.Graficos
{
    /// <summary>
    /// None of the methods below call a member of BaseBusiness&lt;UsuarioDTO&gt;. Their error
    /// logging and text lookups use ErroBusiness or DicionarioRepositorio instances created on the
    /// spot. Every method follows the same shape, so one new query means copying the wrapper and
    /// choosing a logging style and a failure message.
    /// </summary>
    public class GraficosPadraoBusiness : BaseBusiness<UsuarioDTO>
    {
        /// <summary>
        /// Readonly and assigned once in the constructor, so all calls on one instance go through
        /// the same repository object. Every method except SelectTabsPerformanceAluno reads from
        /// it.
        /// </summary>
        private readonly GraficosPadraoRepositorio _graficosPadraoRepositorio;
        /// <summary>
        /// Read only by SelectTabsPerformanceAluno at the end of the class.
        /// </summary>
        private readonly AvaliacaoPerformanceRepositorio _avaliacaoPerformanceRepositorio;
        /// <summary>
        /// Builds both repositories eagerly with no arguments. Any work or failure in their
        /// constructors therefore happens when this object is created, outside every try/catch
        /// below, rather than on the first query.
        /// </summary>
        public GraficosPadraoBusiness()
        {
            // Constructed before any query runs, so the field is never null by the time a method
            // reads it.
            _graficosPadraoRepositorio = new GraficosPadraoRepositorio();
            _avaliacaoPerformanceRepositorio = new AvaliacaoPerformanceRepositorio();
        }
        /// <summary>
        /// Regional chart query with nine arguments: company, user, five id-array filters and a
        /// date range. Nothing is checked here. Null or empty arrays, and a DataInicio later than
        /// DataTermino, reach the repository exactly as given. The repository alone decides what an
        /// empty filter or an inverted range returns.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRegional(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // A fresh result per call. On success only Data is written, so Sucesso and Mensagem
            // keep whatever values the Retorno constructor gives them.
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                // This is the only statement inside the try. Any exception the repository throws,
                // of any type, is handled by the catch below instead of reaching the caller.
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPDVIdealRegional(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                // The error is logged under the requesting IdUsuario before the flags are set. If
                // IncluirErro itself throws, that exception leaves the method and the two
                // assignments below never run.
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                // Data is not assigned on this path, so a caller must test Sucesso before using
                // Data.
                retorno.Sucesso = false;
                // Fixed display text. The exception's own message and stack trace go only to the
                // error log, never back to the caller.
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal regional";
            }
            // Reached on both the success and the handled-failure path, so repository failures
            // surface only through the returned flags.
            return retorno;
        }

        /// <summary>
        /// Same nine filters and the same log-then-flag handling as SelectGraficoPDVIdealRegional.
        /// Only the repository query called and the failure text differ, so a change to the filter
        /// list has to be made in both places.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPDVIdealFilial(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal filial";
            }
            return retorno;
        }

        /// <summary>
        /// Third member of the PDV ideal chart family. It has the identical signature and
        /// forwarding, and logs under IdUsuario with its own message.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRede(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPDVIdealRede(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal rede";
            }
            return retorno;
        }

        /// <summary>
        /// Meta-versus-real figures for the PDV ideal set, built from the same filter tuple as the
        /// chart methods above. A failure is reported with the "metas" wording.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealPdvIdeal(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal metas";
            }
            return retorno;
        }

        /// <summary>
        /// Cliente-level view of the same PDV ideal data. The argument order matches the other PDV
        /// ideal methods position for position, which matters because the repository method takes
        /// them positionally.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealCliente(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPDVIdealCliente(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal cliente";
            }
            return retorno;
        }

        /// <summary>
        /// Narrower filter set than the PDV ideal queries: no cargo or promotor arrays, only
        /// regional, filial and formulário ids plus the dates. The result is still a list of
        /// GraficosChatsJsDTO.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoGaugeAgendaMetaReal(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoGaugeAgendaMetaReal(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Eleven arguments. Both a single IdEmpresa and an IdEmpresas array are passed, and the
        /// predio, ambiente and empresas arrays follow the dates. Keep that order if the signature
        /// changes, since three of the int[] parameters sit next to each other and a swap would
        /// still compile.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoMetaRealFacilities(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdFormulario, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// valorTipo is passed first and unchanged, with no range check. What each value selects is
        /// decided entirely by the repository. Failures are logged under IdUsuario with the shared
        /// "Meta Real" text.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaReal(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoEvolucaoAgendaMetaReal(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Returns a single GraficosChartsJSColunaDTO rather than a list, so on failure Data is
        /// left unset instead of holding an empty list. The filters match
        /// SelectGraficoEvolucaoAgendaMetaReal, and this is the only ZalraLor query here that
        /// writes an error log.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoProdutividadeZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoProdutividadeZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same parameters and return type as the ZalraLor productivity query. Its failure path
        /// differs: the caught exception is not passed to ErroBusiness.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoBotijaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoQuantitativoBotijaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                // Only the flags are set. No log entry is written, so a failure here leaves no
                // stack trace anywhere, and the caller sees only the generic text.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Mirror of the botijão query for the caminhão series. It has the same nine arguments and
        /// the same no-log failure handling.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoCaminhaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoQuantitativoCaminhaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Absenteeism series with the ZalraLor filter set. As with the other quantitative ZalraLor
        /// methods, a failure is reported to the caller but not logged.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoAbsenteismoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoAbsenteismoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Takes no arguments at all, so this layer cannot narrow the result by company, user or
        /// period. With no user id available, it also writes no error log.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoExposicaoZalraLor()
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoExposicaoZalraLor();
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Curve counterpart of the exposure chart. Unlike SelectGraficoExposicaoZalraLor it does
        /// take the full filter set, and, like it, it logs nothing on failure.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoCurvaExposicaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoCurvaExposicaoZalraLor(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Extends SelectGraficoEvolucaoAgendaMetaReal by two trailing arrays, IdPredio and
        /// IdAmbiente. Both are forwarded last, after the dates. Failures are logged under
        /// IdUsuario.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealFacilities(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoEvolucaoAgendaMetaRealFacilities(valorTipo, IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, IdPredio, IdAmbiente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }


        /// <summary>
        /// No valorTipo here. Rede, bandeira and cliente arrays are added between filial and cargo.
        /// The eleven arguments go to the UF query in the same order.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealUF(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoEvolucaoAgendaMetaRealUF(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Needs only the company and the requesting user. Every other scoping is left to the
        /// repository, and failures are logged under that same user.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoUsuarioSemAssinaturaEPI(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoUsuarioSemAssinaturaEPI(IdEmpresa,IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Usuario Sem Assinatura";
            }
            return retorno;
        }

        /// <summary>
        /// Returns calendar events instead of chart series, but uses the PDV ideal filter tuple
        /// unchanged. An empty list and a failed call are told apart only by Sucesso.
        /// </summary>
        public Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaReal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<EventoCalendarioDTO>> retorno = new Retorno<List<EventoCalendarioDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectCalendarioMetaReal(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar calendário Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Calendar variant with predio and ambiente arrays appended after the dates. The wrapping
        /// is identical to SelectCalendarioMetaReal.
        /// </summary>
        public Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            Retorno<List<EventoCalendarioDTO>> retorno = new Retorno<List<EventoCalendarioDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectCalendarioMetaRealFacilities(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino, IdPredio, IdAmbiente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar calendário Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Justification rows for the dashboard, filtered by regional, filial and formulário ids
        /// over the date range. Failures are logged under IdUsuario.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectJustificativaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectJustificativaDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Parameter order differs from the other facilities methods. Here IdPredio and IdAmbiente
        /// come before DataInicio and DataTermino, together with an IdFacilitiesCronograma array,
        /// and the call preserves exactly that order.
        /// </summary>
        public Retorno<List<FacilitiesDashDTO>> SelectFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, int[] IdPredio, int[] IdAmbiente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<FacilitiesDashDTO>> retorno = new Retorno<List<FacilitiesDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, IdPredio, IdAmbiente, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Returns one IndicadoresFacilitiesDashDTO, not a list. The dates sit in the middle and
        /// predio, ambiente and empresas arrays follow them, so this order differs from
        /// SelectFacilitiesDash.
        /// </summary>
        public Retorno<IndicadoresFacilitiesDashDTO> SelectIndicadoresFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<IndicadoresFacilitiesDashDTO> retorno = new Retorno<IndicadoresFacilitiesDashDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadoresFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }



        /// <summary>
        /// IdUsuario comes after the IdUsuarios array here, not second as in most methods. Passing
        /// them the wrong way round would not compile, because one is int and the other int[]. A
        /// failure sets the flags but writes no error log.
        /// </summary>
        public Retorno<List<LojasVisitadasDTO>> SelectLojasVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LojasVisitadasDTO>> retorno = new Retorno<List<LojasVisitadasDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectLojasVisitadas(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }
        /// <summary>
        /// Same signature and DTO type as SelectLojasVisitadas, so both visited and non-visited
        /// results come back as LojasVisitadasDTO rows. Failures are likewise not logged.
        /// </summary>
        public Retorno<List<LojasVisitadasDTO>> SelectLojasNaoVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<LojasVisitadasDTO>> retorno = new Retorno<List<LojasVisitadasDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectLojasNaoVisitadas(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Hierarchy rows built from the rede, bandeira and cliente filter set instead of
        /// formulário ids. Each failure is logged under IdUsuario.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashFendaren(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealHierarquiaDashFendaren(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Top level of the hierarchy dashboard, filtered by regional, filial and formulário.
        /// SelectMetaRealHierarquiaDashSubordinados returns the same row type for the level below.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealHierarquiaDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single IdSuperior in place of the regional and filial arrays. A caller drills
        /// down one level at a time by passing the id of the row it expanded.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealHierarquiaDashSubordinados(IdEmpresa, IdUsuario, IdSuperior, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Adherence rows for external requests, with the widest filter set here: diretoria through
        /// usuários plus the dates. Twelve arguments are forwarded in order.
        /// </summary>
        public Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExterna(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AderenciaSolicitacaoExternaDTO>> retorno = new Retorno<List<AderenciaSolicitacaoExternaDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectAderenciaSolicitacaoExterna(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Identical signature to SelectAderenciaSolicitacaoExterna. Only the repository query
        /// differs, and the result uses the same DTO type.
        /// </summary>
        public Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExternaCubos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<AderenciaSolicitacaoExternaDTO>> retorno = new Retorno<List<AderenciaSolicitacaoExternaDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectAderenciaSolicitacaoExternaCubos(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdRede, IdBandeira, IdCliente, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }



        /// <summary>
        /// Facilities version of the hierarchy dashboard. The dates sit between the cronograma
        /// array and the predio, ambiente and empresas arrays, matching
        /// SelectIndicadoresFacilitiesDash.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealHierarquiaFacilitiesDash(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdFormulario, IdFacilitiesCronograma, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Drill-down counterpart of SelectMetaRealHierarquiaFacilitiesDash. It takes IdSuperior,
        /// formulário ids, the dates and IdEmpresas, with no predio or ambiente filter.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealHierarquiaFacilitiesDashSubordinados(IdEmpresa, IdUsuario, IdSuperior, IdFormulario, DataInicio, DataTermino, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar justificativa Meta Real";
            }

            return retorno;
        }
        /// <summary>
        /// Only the company, the user and the date range are passed. Any further scoping happens in
        /// the repository.
        /// </summary>
        public Retorno<List<MetaRealClienteDTO>> SelectMetaRealCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<MetaRealClienteDTO>> retorno = new Retorno<List<MetaRealClienteDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Like SelectMetaRealCliente, plus a trailing IdEmpresas array, and it returns the
        /// facilities DTO.
        /// </summary>
        public Retorno<List<MetaRealFacilitiesDTO>> SelectMetaRealFacilities(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            Retorno<List<MetaRealFacilitiesDTO>> retorno = new Retorno<List<MetaRealFacilitiesDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealFacilities(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Overall PDV ideal chart with the same nine-argument tuple as the regional, filial, rede
        /// and cliente variants. It logs under IdUsuario with its own "geral" message.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealGeral(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPDVIdealGeral(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal geral";
            }
            return retorno;
        }

        /// <summary>
        /// Gauge form of the PDV ideal meta-versus-real data, with the same filters and handling as
        /// SelectMetaRealPdvIdeal.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdealGauge(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectMetaRealPdvIdealGauge(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal meta real";
            }
            return retorno;
        }

        /// <summary>
        /// Grid rows per rede. It returns JustificativaDashDTO rows like the hierarchy dashboards,
        /// not chart series.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGrid(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectPDVIdealRedeGrid(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por rede";
            }
            return retorno;
        }

        /// <summary>
        /// Same inputs as SelectPDVIdealRedeGrid, aimed at the gerente filial level.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGerenteFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectPDVIdealRedeGerenteFilial(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por gerente filial";
            }
            return retorno;
        }

        /// <summary>
        /// The sixth argument is a single IdSuperior instead of the IdPromotor array used by the
        /// sibling grid queries. It goes to the repository in that position.
        /// </summary>
        public Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeCoordenador(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<JustificativaDashDTO>> retorno = new Retorno<List<JustificativaDashDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectPDVIdealRedeCoordenador(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdSuperior, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por coordenador";
            }
            return retorno;
        }
        /// <summary>
        /// Lists unsigned EPI records for the company, scoped by the user id. Failures are logged
        /// under that user.
        /// </summary>
        public Retorno<List<EPINaoAssinadoDTO>> SelectEPINaoAssinadoDash(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<EPINaoAssinadoDTO>> retorno = new Retorno<List<EPINaoAssinadoDTO>>();
            try
            {
                
                retorno.Data = _graficosPadraoRepositorio.SelectEPINaoAssinadoDash(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar EPI Não assinado";
            }
            return retorno;

        }
        /// <summary>
        /// Returns a System.Data.DataSet, the only reason that namespace is imported. On failure
        /// Data stays unset, so an export caller must test Sucesso before reading tables.
        /// </summary>
        public Retorno<DataSet> SelectEPINaoAssinadoExcel(int IdEmpresa, int IdUsuario)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                retorno.Data = _graficosPadraoRepositorio.SelectEPINaoAssinadoExcel(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar EPI Não assinado";
            }
            return retorno;

        }
        /// <summary>
        /// The catch takes no variable, so the exception object is discarded: no log, and only the
        /// short generic text goes back.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISTiposRelatorio(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorISTiposRelatorio(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a single presence/remote indicator object. It shares the user, cliente and cargo
        /// filter tuple and the silent failure handling of the other IS indicators.
        /// </summary>
        public Retorno<IndicadoresISPresencialRemotoDTO> SelectIndicadorISPresencialRemoto(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IndicadoresISPresencialRemotoDTO> retorno = new Retorno<IndicadoresISPresencialRemotoDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorISPresencialRemoto(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Check-in status counterpart in the IS indicator group, with the same seven arguments.
        /// Failures are not logged.
        /// </summary>
        public Retorno<IndicadoresISStatusCheckInDTO> SelectIndicadorISStatusCheckIn(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<IndicadoresISStatusCheckInDTO> retorno = new Retorno<IndicadoresISStatusCheckInDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorISStatusCheckIn(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a line-chart DTO, unlike its column-chart IS siblings. The input and error
        /// handling are otherwise the same.
        /// </summary>
        public Retorno<GraficosChartsJSLinhaDTO> SelectIndicadorISAdvisorTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSLinhaDTO> retorno = new Retorno<GraficosChartsJSLinhaDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorISAdvisorTempoLoja(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Column-chart IS indicator with the same seven filters and no logging on failure.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISEscolaTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorISEscolaTempoLoja(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }
    
        /// <summary>
        /// Twelve arguments, including string[] QrCode, the Grupo string, TipoCronograma and
        /// TipoGrafico. None of them is checked here. A null Grupo or empty QrCode array reaches
        /// the repository as is.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTratamentoPiso(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma, string Grupo, int TipoGrafico)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTratamentoPiso(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma, Grupo, TipoGrafico);
            }
            catch (Exception e)
            {
                // Logged under user id 0 even though IdUsuario is available, so the entry is not
                // tied to the requesting user. The same holds for each of the following cleaning
                // and order charts.
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Scheduled-task chart filtered by predio, QR codes, clientes, cargos, usuários and
        /// TipoCronograma, plus a trailing IdEmpresas array.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramada(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma, int[] IdEmpresas)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTarefaProgramada(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same filters as SelectGraficoTarefaProgramada without the IdEmpresas array. Results come
        /// from the per-cubo repository query.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaPorCubo(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTarefaProgramadaPorCubo(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Uses only the predio and QR code filters with TipoCronograma. It has no cliente, cargo
        /// or usuário arrays.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExterna(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoSolicitacaoExterna(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, TipoCronograma);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// TipoLimpeza sits between the dates and the predio array here, whereas the other cleaning
        /// charts begin their filters with Predio. The call keeps that placement.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpeza(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTarefaProgramadaTipoLimpeza(IdEmpresa, IdUsuario, DataInicio, DataTermino,TipoLimpeza, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Orders chart at supervisor level with real values, filtered by cliente, família, produto
        /// and usuário arrays.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPedidoRealSupervisor(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same eight arguments as SelectGraficoPedidoRealSupervisor. Only the repository query
        /// differs.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPedidoSupervisor(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Vendor-level real-value counterpart of the supervisor order chart, with identical
        /// filters.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPedidoRealVendedor(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Vendor-level order chart with the same filter tuple as the other order charts.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPedidoVendedor(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Target versus achieved for orders, using the shared order filter tuple. Failures are
        /// logged under id 0.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealizadoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoMetaRealizadoPedido(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Coverage chart for orders with the same eight arguments and handling.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoCoberturaPedido(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the charts just above, it logs under the caller's IdUsuario. Predio and ambiente
        /// arrays follow the dates.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoAtividadeRealizadaFacilites(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoAtividadeRealizadaFacilites(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino, IdPredio, IdAmbiente);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }





        /// <summary>
        /// Returns one column-chart DTO, with predio, ambiente and empresas arrays after the dates.
        /// A failure is reported with the generic text and not logged.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilites(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectTempoAtendimentoFacilites(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Justification view of the attendance time, with exactly the same ten arguments and
        /// silent failure handling as SelectTempoAtendimentoFacilites.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilitesJustificativa(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectTempoAtendimentoFacilitesJustificativa(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }





        /// <summary>
        /// No requesting-user parameter: IdHierarquia comes first and the company id is lowercase
        /// idEmpresa. With no user id to hand, failures in this family are logged under 0.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeReaisHierarquia(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Same ten arguments as the reais-based hierarchy chart. Only the repository query
        /// differs.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeHierarquia(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// General level with monetary values. TipoPainelVenda is forwarded unchanged, as in every
        /// representatividade method.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeReaisGeral(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// General-level representatividade with the same filter tuple.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeGeral(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Superior-level reais chart. Only the target query changes within this family.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeReaisHierarquiaSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Superior-level representatividade, with the same ten-argument forwarding and logging
        /// under id 0.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeHierarquiaSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// General superior level in reais, using the unchanged family signature.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeReaisGeralSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// General superior representatividade, the last of the eight representatividade wrappers
        /// that share one parameter list.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoRepresentatividadeGeralSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Reuses the representatividade parameter list for the vendor coverage chart.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaVendedor(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoCoberturaVendedor(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Back to the order filter tuple: company, user, dates, then cliente, família, produto and
        /// usuário arrays.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPositivacaoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int [] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPositivacaoPedido(IdEmpresa,IdUsuario,DataInicio,DataTermino,IdCliente,IdFamilia,IdProduto,IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Trade rupture chart with the order filter tuple. Failures are logged under id 0.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRuptura(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradeRuptura(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Per-cliente form of the rupture chart with identical inputs.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRupturaCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradeRupturaCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Share chart using the same trade filter tuple.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShare(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradeShare(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Per-cliente share chart.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShareCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradeShareCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Extra display point chart with the trade filters.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtra(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradePontoExtra(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Per-cliente extra display point chart, the last of the six trade wrappers.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtraCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTradePontoExtraCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Metre-based version of SelectGraficoTarefaProgramadaPorCubo with exactly the same ten
        /// arguments.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTarefaProgramadaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Metre-based version of SelectGraficoSolicitacaoExterna with the same seven arguments.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExternaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoSolicitacaoExternaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, TipoCronograma);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return retorno;
        }

        /// <summary>
        /// Metre-based version of SelectGraficoTarefaProgramadaTipoLimpeza. TipoLimpeza again sits
        /// after the dates.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpezaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTarefaProgramadaTipoLimpezaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, TipoLimpeza, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, IdEmpresas);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }
            return retorno;
        }

        /// <summary>
        /// Simple quantity indicators scoped by company and user only. Failures are logged under id
        /// 0 with the generic text.
        /// </summary>
        public Retorno<List<RetornoIndicadorSimplesQtdDTO>> SelectDashboardQtdDorvolix(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<RetornoIndicadorSimplesQtdDTO>> retorno = new Retorno<List<RetornoIndicadorSimplesQtdDTO>>();
            try
            {

                retorno.Data = _graficosPadraoRepositorio.SelectDashboardQtdDorvolix(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// The DTO type is qualified with Dorvolix because the name would otherwise be ambiguous
        /// among the imported namespaces.
        /// </summary>
        public Retorno<List<Dorvolix.IndicadorInadimplenteDTO>> SelectDashboardInadimpletesDorvolix(int IdEmpresa, int IdUsuario)
        {
            // The qualified type has to be used here as well as in the signature, or the
            // declaration would not match the repository's return type.
            Retorno<List<Dorvolix.IndicadorInadimplenteDTO>> retorno = new Retorno<List<Dorvolix.IndicadorInadimplenteDTO>>();
            try
            {

                retorno.Data = _graficosPadraoRepositorio.SelectDashboardInadimpletesDorvolix(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                // Logged under id 0 like the other Dorvolix query, although IdUsuario is a
                // parameter.
                new ErroBusiness().IncluirErro(0, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }
            return retorno;
        }

        /// <summary>
        /// Tipo is the first argument and is forwarded unchanged. The choice between day, week and
        /// month is made by the repository. A failure is not logged.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoEvolucaoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoEvolucaoProcessoDiaSemanaMes(Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }
            return retorno;
        }

        /// <summary>
        /// The return type is qualified with Garsator, for the same name-resolution reason as the
        /// Dorvolix DTOs.
        /// </summary>
        public Retorno<List<Garsator.GraficosChartsJSColunaFilialDTO>> SelectIndicadorAvaliacaoPesquisaGarsator(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The list type is written out in full with the Garsator qualifier.
            Retorno<List<Garsator.GraficosChartsJSColunaFilialDTO>> retorno = new Retorno<List<Garsator.GraficosChartsJSColunaFilialDTO>>();

            try
            {
                // Uses the same seven-argument IS filter tuple as the indicators above. Failures
                // are not logged.
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadorAvaliacaoPesquisaGarsator(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }

            return retorno;
        }

        /// <summary>
        /// Processing-time counterpart of SelectGraficoEvolucaoProcessoDiaSemanaMes, with the same
        /// ten arguments and silent failure handling.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoTempoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoTempoProcessoDiaSemanaMes(Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }
            return retorno;
        }

        /// <summary>
        /// Scoped by IdAluno instead of company and user. The nullable IdTipoIndicadorPerformance,
        /// including null, goes to the repository untouched, and the repository decides what null
        /// selects.
        /// </summary>
        public Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> SelectIndicadoresPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> retorno = new Retorno<List<ProcGraficoPerformanceAlunoAppDTO>>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectIndicadoresPerformanceAlunoApp(IdAluno, IdTipoIndicadorPerformance);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }
            return retorno;
        }

        /// <summary>
        /// Polar-chart form of the student performance data, with the same two arguments and the
        /// same untouched null.
        /// </summary>
        public Retorno<GraficoPolarDTO> SelectGraficoPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            Retorno<GraficoPolarDTO> retorno = new Retorno<GraficoPolarDTO>();
            try
            {
                retorno.Data = _graficosPadraoRepositorio.SelectGraficoPerformanceAlunoApp(IdAluno, IdTipoIndicadorPerformance);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico";
            }
            return retorno;
        }

        /// <summary>
        /// The only query served by AvaliacaoPerformanceRepositorio. It returns the tab types
        /// available for the student.
        /// </summary>
        public Retorno<List<TipoTabPerformanceDTO>> SelectTabsPerformanceAluno(int IdAluno)
        {
            Retorno<List<TipoTabPerformanceDTO>> retorno = new Retorno<List<TipoTabPerformanceDTO>>();
            try
            {
                retorno.Data = _avaliacaoPerformanceRepositorio.SelectTabsPerformanceAluno(IdAluno);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Unlike every other failure path, the text comes from a DicionarioRepositorio
                // lookup of the key txtOcorreuErro. The lookup runs inside the catch, so if it
                // throws, that exception leaves the method after Sucesso has already been set to
                // false.
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro"); ;
            }
            return retorno;
        }
    }
}
