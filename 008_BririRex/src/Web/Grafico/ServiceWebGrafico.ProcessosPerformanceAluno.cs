/*
 * Wraps chart and performance queries from GraficosPadraoBusiness in a Retorno envelope for web
 * callers. Each method creates a new business object per call and forwards its arguments
 * unchanged. It then copies either the Data on success or the Sucesso flag and Mensagem on
 * failure. No state is shared between calls, so the methods can be called in any order. Any
 * exception is caught and becomes a failed Retorno with a fixed message.
 */
using System;
using System.Collections.Generic;
using QualeMex.Filtro;
using ZenraVel.Retornos;
using QualeMex;
using QualeMex.Sports;
using MibeTec.Graficos;
using QualeMex.Graficos;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {


        /// <summary>
        /// Passes Tipo, company, user, the five filter id arrays and the date range straight
        /// through. Nothing is checked here, so null arrays or a DataInicio after DataTermino reach
        /// the business layer as given.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoEvolucaoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // Only Data or the Sucesso/Mensagem pair is filled below, so a failed result keeps
            // whatever Data a new Retorno starts with.
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                Retorno<GraficosChartsJSColunaDTO> retornoPadrao = new GraficosPadraoBusiness().SelectGraficoEvolucaoProcessoDiaSemanaMes(Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);

                if (retornoPadrao.Sucesso)
                {
                    // Sucesso is not set on this path, so the result's flag is whatever a new
                    // Retorno holds.
                    retorno.Data = retornoPadrao.Data;
                }
                else
                {
                    // Sucesso is always false here because the if just tested it. Copying Mensagem
                    // passes the business layer's reason on to the caller.
                    retorno.Sucesso = retornoPadrao.Sucesso;
                    retorno.Mensagem = retornoPadrao.Mensagem;
                }

            }
            catch (Exception)
            {
                // The exception's details are discarded, and the caller gets only this fixed text.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";

            }

            return retorno;
        }

        /// <summary>
        /// Takes the same parameters and follows the same mapping as the evolution chart method,
        /// calling the business method of the same name.
        /// </summary>
        public Retorno<GraficosChartsJSColunaDTO> SelectGraficoTempoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<GraficosChartsJSColunaDTO> retorno = new Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                Retorno<GraficosChartsJSColunaDTO> retornoPadrao = new GraficosPadraoBusiness().SelectGraficoTempoProcessoDiaSemanaMes(Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);

                if (retornoPadrao.Sucesso)
                {
                    retorno.Data = retornoPadrao.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPadrao.Sucesso;
                    retorno.Mensagem = retornoPadrao.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";

            }

            return retorno;
        }





        /// <summary>
        /// A null IdTipoIndicadorPerformance is forwarded as null, and the business method decides
        /// what it means.
        /// </summary>
        public Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> SelectIndicadoresPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> retorno = new Retorno<List<ProcGraficoPerformanceAlunoAppDTO>>();

            try
            {
                Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> retornoPadrao = new GraficosPadraoBusiness().SelectIndicadoresPerformanceAlunoApp(IdAluno, IdTipoIndicadorPerformance);

                if (retornoPadrao.Sucesso)
                {
                    retorno.Data = retornoPadrao.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPadrao.Sucesso;
                    retorno.Mensagem = retornoPadrao.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";

            }

            return retorno;
        }

        /// <summary>
        /// Builds polar chart data for one student with the same nullable indicator filter and the
        /// same success and failure mapping.
        /// </summary>
        public Retorno<GraficoPolarDTO> SelectGraficoPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            Retorno<GraficoPolarDTO> retorno = new Retorno<GraficoPolarDTO>();

            try
            {
                Retorno<GraficoPolarDTO> retornoPadrao = new GraficosPadraoBusiness().SelectGraficoPerformanceAlunoApp(IdAluno, IdTipoIndicadorPerformance);

                if (retornoPadrao.Sucesso)
                {
                    retorno.Data = retornoPadrao.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPadrao.Sucesso;
                    retorno.Mensagem = retornoPadrao.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";

            }

            return retorno;
        }


        /// <summary>
        /// Takes only the student id. Failures here still report the same generic chart error text
        /// from the catch block.
        /// </summary>
        public Retorno<List<TipoTabPerformanceDTO>> SelectTabsPerformanceAluno(int IdAluno)
        {
            Retorno<List<TipoTabPerformanceDTO>> retorno = new Retorno<List<TipoTabPerformanceDTO>>();

            try
            {
                Retorno<List<TipoTabPerformanceDTO>> retornoPadrao = new GraficosPadraoBusiness().SelectTabsPerformanceAluno(IdAluno);

                if (retornoPadrao.Sucesso)
                {
                    retorno.Data = retornoPadrao.Data;
                }
                else
                {
                    retorno.Sucesso = retornoPadrao.Sucesso;
                    retorno.Mensagem = retornoPadrao.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";

            }

            return retorno;
        }
    }
}
