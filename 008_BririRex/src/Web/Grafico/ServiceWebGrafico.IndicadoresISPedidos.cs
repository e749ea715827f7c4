/*
 * Exposes chart and indicator queries to the web layer as thin pass-through methods on the partial
 * ServiceWebGrafico class. Each method builds its own Retorno, creates a new business object
 * (GraficosPesquisaBusiness for the four PDV methods, GraficosPadraoBusiness for the rest),
 * forwards its arguments unchanged and maps the result back. A successful result gives only its
 * Data, and a failed one gives only Sucesso and Mensagem. Any exception is caught and becomes
 * Sucesso false plus a fixed message, so none of these methods lets an exception reach the caller.
 * No method here reads or writes a field, so the calls do not depend on each other or on their
 * order.
 */
using QualeMex.Graficos;
using System;
using System.Collections.Generic;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {
        #region Relatórios-Atendimento-Pesquisa/Consulta

        /// <summary>
        /// Forwards all eleven arguments in declared order to GraficosPesquisaBusiness. Seven of
        /// them are int[] filters, so a reordering on either side would still compile. In this
        /// group IdCargo comes before IdCliente, which is the reverse of the GraficosPadraoBusiness
        /// methods further down. The result is the ColunaDeitado DTO, unlike the two methods that
        /// follow.
        /// </summary>
        public ZenraVel.Retornos.Retorno<RetornoGraficoColunaDeitadoDTO> SelectGraficoPDVIdealMix(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {

            // Nothing assigns Sucesso on the success path, so a successful call returns whatever
            // Sucesso value a new Retorno starts with.
            ZenraVel.Retornos.Retorno<RetornoGraficoColunaDeitadoDTO> servicoRetorno = new ZenraVel.Retornos.Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<RetornoGraficoColunaDeitadoDTO> pesquisa;

                // A fresh instance is made on every call, and it sits inside the try. An exception
                // from the constructor therefore also ends in the catch below.
                MibeTec.Graficos.GraficosPesquisaBusiness pesquisaMercadoBusiness = new MibeTec.Graficos.GraficosPesquisaBusiness();

                pesquisa = pesquisaMercadoBusiness.SelectGraficoPDVIdealMix(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);

                // Only Data is taken from a successful result. A Mensagem that the business layer
                // set alongside a success is not passed on.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    // Data is never copied on failure, so callers should read Mensagem and expect
                    // no partial chart data. Example: a business result with Sucesso false and
                    // Mensagem M yields Sucesso false, Mensagem M and an unassigned Data.
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                // The caught exception object is discarded. The caller gets only this fixed text
                // and cannot see the exception's type or message.
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar os relatório de indicadores!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same parameter list and order as SelectGraficoPDVIdealMix, including IdCargo
        /// before IdCliente, but returns the plain column DTO. Dates and arrays are not checked
        /// here and go to the business layer exactly as received.
        /// </summary>
        public ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealPontoExtra(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {

            ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> servicoRetorno = new ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> pesquisa;

                MibeTec.Graficos.GraficosPesquisaBusiness pesquisaMercadoBusiness = new MibeTec.Graficos.GraficosPesquisaBusiness();

                // Argument order must match the business signature position by position. Apart
                // from the dates, every filter here is an int or int[], so the compiler will not
                // flag a swap.
                pesquisa = pesquisaMercadoBusiness.SelectGraficoPDVIdealPontoExtra(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // SelectGraficoPDVIdealShare uses this same fallback text, so from the message
                // alone a caller cannot tell which of the two failed.
                servicoRetorno.Mensagem = "erro ao retornar os gráficos!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Differs from SelectGraficoPDVIdealPontoExtra only in which business method it calls.
        /// Both return RetornoGraficoColunaDTO, so a caller that calls the wrong one will still
        /// compile.
        /// </summary>
        public ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealShare(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {

            ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> servicoRetorno = new ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO>();

            try
            {
                ZenraVel.Retornos.Retorno<RetornoGraficoColunaDTO> pesquisa;

                MibeTec.Graficos.GraficosPesquisaBusiness pesquisaMercadoBusiness = new MibeTec.Graficos.GraficosPesquisaBusiness();

                pesquisa = pesquisaMercadoBusiness.SelectGraficoPDVIdealShare(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);

                // Success is decided only by pesquisa.Sucesso. A successful result with no rows
                // still counts as success, and its Data is passed on as it is.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar os gráficos!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Returns a list of pizza-slice DTOs instead of a single chart object. On failure or
        /// exception the list is never assigned, so callers cannot count on an empty list being
        /// present.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<SelectGraficoPizzaDTO>> SelectGraficoPDVIdealIPE(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {

            ZenraVel.Retornos.Retorno<List<SelectGraficoPizzaDTO>> servicoRetorno = new ZenraVel.Retornos.Retorno<List<SelectGraficoPizzaDTO>>();

            try
            {
                ZenraVel.Retornos.Retorno<List<SelectGraficoPizzaDTO>> pesquisa;

                MibeTec.Graficos.GraficosPesquisaBusiness pesquisaMercadoBusiness = new MibeTec.Graficos.GraficosPesquisaBusiness();

                pesquisa = pesquisaMercadoBusiness.SelectGraficoPDVIdealIPE(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);

                if (pesquisa.Sucesso)
                {
                    // The list reference from the business result is handed over directly and no
                    // copy is made here.
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // Unlike the other PDV methods, this one has its own fallback text.
                servicoRetorno.Mensagem = "erro ao retornar share de gôndola por marca!";
            }

            return servicoRetorno;
        }

        #endregion Relatórios-Atendimento-Pesquisa-Pedido_Mercado

        #region Gráficos-Padrão

        /// <summary>
        /// First of the GraficosPadraoBusiness pass-throughs. It takes seven arguments and puts the
        /// dates last. The same seven-parameter shape is used by the next four indicator methods.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISTiposRelatorio(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The var type here must be compatible with what the business call returns, or the
            // Data assignment below will not compile.
            var servicoRetorno = new ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // The business call takes IdCliente before IdCargo, as this method does. Both are
                // int arrays, so a swap would still compile and the filters would silently apply
                // to the wrong ids.
                var pesquisa = business.SelectIndicadorISTiposRelatorio(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

                // The same two-way mapping as in every method in this file: Data on success,
                // Sucesso and Mensagem on failure. No method merges both.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // This fallback text is shared by all the IS indicator methods and both Facilites
                // time methods, so it does not say which chart failed.
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same parameters and order as SelectIndicadorISTiposRelatorio but returns its own
        /// IndicadoresISPresencialRemotoDTO, not a generic chart DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno<IndicadoresISPresencialRemotoDTO> SelectIndicadorISPresencialRemoto(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<IndicadoresISPresencialRemotoDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdCliente is passed ahead of IdCargo, the business order. Both are int arrays, so
                // the compiler cannot catch a mismatch if either side changes.
                var pesquisa = business.SelectIndicadorISPresencialRemoto(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

                // A failed result leaves Data unassigned, so the presencial/remoto DTO is only
                // present after a successful business call.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same parameter shape as the other IS indicator methods. The payload type is
        /// IndicadoresISStatusCheckInDTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno<IndicadoresISStatusCheckInDTO> SelectIndicadorISStatusCheckIn(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<IndicadoresISStatusCheckInDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // The argument order here, IdCliente then IdCargo, is the business signature's.
                var pesquisa = business.SelectIndicadorISStatusCheckIn(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

                // Sucesso and Mensagem are copied together, so a failed result's message arrives
                // unchanged. Example: Mensagem M from the business layer becomes Mensagem M here.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// This is the only method in the file that returns a line-chart DTO
        /// (GraficosChartsJSLinhaDTO). The other chart-object methods return column or specialised
        /// DTOs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GraficosChartsJSLinhaDTO> SelectIndicadorISAdvisorTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<GraficosChartsJSLinhaDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdCliente goes before IdCargo here, as in the business signature. A swap would
                // still compile, since both are int[].
                var pesquisa = business.SelectIndicadorISAdvisorTempoLoja(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

                // Data moves across as the business layer built it, with no reshaping in this
                // layer.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same parameters as SelectIndicadorISAdvisorTempoLoja but returns a column chart
        /// DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISEscolaTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdCliente and IdCargo follow the business method's order.
                var pesquisa = business.SelectIndicadorISEscolaTempoLoja(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // The exception is swallowed and the caller receives only Sucesso false with this
                // text.
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Forwards twelve arguments. Unlike the IS methods, the dates come right after IdUsuario
        /// and come before the location and people filters. TipoCronograma, Grupo and TipoGrafico
        /// are passed on as given, and nothing here checks their range or whether they are null.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoTratamentoPiso(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                            int[] Predio, string[] QrCode, int[] IdCliente,
                                            int[] IdCargo, int[] IdUsuarios, int TipoCronograma, string Grupo, int TipoGrafico)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // Predio is int[] and QrCode is string[], so swapping those two would fail to
                // compile. IdCliente, IdCargo and IdUsuarios are all int[], and a swap among them
                // would compile.
                var pesquisa = graficosTratamentoPiso.SelectGraficoTratamentoPiso(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma, Grupo, TipoGrafico);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Takes the same arguments as SelectGraficoTratamentoPiso except that Grupo and
        /// TipoGrafico are dropped. It adds IdEmpresas as the last argument, alongside the single
        /// IdEmpresa.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramada(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                           int[] Predio, string[] QrCode, int[] IdCliente,
                                           int[] IdCargo, int[] IdUsuarios, int TipoCronograma, int[] IdEmpresas)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdEmpresas goes last, after the int TipoCronograma. Because their types differ,
                // moving either of them would break the build.
                var pesquisa = graficosTratamentoPiso.SelectGraficoTarefaProgramada(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma, IdEmpresas);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // This fallback text is shared by every list-returning method from here down to
                // SelectGraficoAtividadeRealizadaFacilites.
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Same as SelectGraficoTarefaProgramada but without IdEmpresas, so the last argument is
        /// TipoCronograma.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaPorCubo(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                           int[] Predio, string[] QrCode, int[] IdCliente,
                                           int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // The local variable name is reused from the floor-treatment method. It still
                // holds a plain GraficosPadraoBusiness instance.
                var pesquisa = graficosTratamentoPiso.SelectGraficoTarefaProgramadaPorCubo(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the narrowest filter set of the list methods. Besides company, user and dates it
        /// passes only Predio, QrCode and TipoCronograma, with no client, role or user-list
        /// filters.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExterna(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                           int[] Predio, string[] QrCode, int TipoCronograma)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                var pesquisa = graficosTratamentoPiso.SelectGraficoSolicitacaoExterna(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  Predio, QrCode, TipoCronograma);

                // Success passes Data through unchanged, just as in the wider-filter methods.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// TipoLimpeza is placed right after DataTermino, unlike TipoCronograma, which the other
        /// methods put after the people filters. Being an int like IdEmpresa and IdUsuario, it
        /// would still compile if moved among them.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpeza(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza,
                                           int[] Predio, string[] QrCode, int[] IdCliente,
                                           int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // There is no TipoCronograma here. The order runs: the cleaning type, the location
                // filters, the people filters, then IdEmpresas.
                var pesquisa = graficosTratamentoPiso.SelectGraficoTarefaProgramadaTipoLimpeza(IdEmpresa, IdUsuario, DataInicio, DataTermino, TipoLimpeza,
                                                                                  Predio, QrCode, IdCliente, IdCargo, IdUsuarios, IdEmpresas);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// First of six methods with the same signature and call pattern, down to
        /// SelectGraficoCoberturaPedido. They differ only in which business method they call.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                       int[] IdCliente, int[] IdFamilia,
                                       int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdCliente, IdFamilia, IdProduto and IdUsuarios are all int[]. A reordering would
                // compile and filter on the wrong ids.
                var pesquisa = graficosTratamentoPiso.SelectGraficoPedidoRealSupervisor(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same arguments as SelectGraficoPedidoRealSupervisor. Only the business method
        /// called is different.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                       int[] IdCliente, int[] IdFamilia,
                                       int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                var pesquisa = graficosTratamentoPiso.SelectGraficoPedidoSupervisor(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                // A failed result hands back its Sucesso and Mensagem and no Data.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same signature as the supervisor pedido methods but calls the vendedor business
        /// query.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                      int[] IdCliente, int[] IdFamilia,
                                      int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // The four int[] filters keep the order IdCliente, IdFamilia, IdProduto,
                // IdUsuarios, as in the other pedido methods.
                var pesquisa = graficosTratamentoPiso.SelectGraficoPedidoRealVendedor(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Is a pass-through of the vendedor pedido query, with arguments in the shared pedido
        /// order.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                      int[] IdCliente, int[] IdFamilia,
                                      int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                var pesquisa = graficosTratamentoPiso.SelectGraficoPedidoVendedor(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                // Any exception from construction or the query ends here with Sucesso false and
                // this shared text.
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Same signature as the other pedido methods. The target is the goal-versus-realised
        /// pedido query.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealizadoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                      int[] IdCliente, int[] IdFamilia,
                                      int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                var pesquisa = graficosTratamentoPiso.SelectGraficoMetaRealizadoPedido(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                // The same mapping applies: Data on success, status and message on failure.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Last of the pedido group. It calls the coverage query with the same four int[] filters.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino,
                                      int[] IdCliente, int[] IdFamilia,
                                      int[] IdProduto, int[] IdUsuarios)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                var pesquisa = graficosTratamentoPiso.SelectGraficoCoberturaPedido(IdEmpresa, IdUsuario, DataInicio, DataTermino,
                                                                                  IdCliente, IdFamilia, IdProduto, IdUsuarios);

                // Whatever list the business layer returns is passed on as is, including an empty
                // one.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Uses yet another order. The organisation filters IdRegional, IdFilial, IdCargo and
        /// IdUsuarios come before the dates, and the place filters IdPredio and IdAmbiente come
        /// after them. All six are int[], so the compiler would accept any reordering.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>> SelectGraficoAtividadeRealizadaFacilites(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                          DateTime DataInicio, DateTime DataTermino,
                          int[] IdPredio, int[] IdAmbiente)
        {
            var servicoRetorno = new ZenraVel.Retornos.Retorno<List<GraficosChatsJsDTO>>();

            try
            {
                var graficosTratamentoPiso = new MibeTec.Graficos.GraficosPadraoBusiness();

                // Forwards the arguments in exactly the declared order, including the split around
                // the dates.
                var pesquisa = graficosTratamentoPiso.SelectGraficoAtividadeRealizadaFacilites(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdCargo, IdUsuarios,
                                                                                                DataInicio, DataTermino, IdPredio, IdAmbiente);

                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                servicoRetorno.Mensagem = "erro ao retornar gráfico Meta Real";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Takes the IS indicator parameter shape and adds IdPredio, IdAmbiente and IdEmpresas
        /// after the dates, for ten arguments in all. It returns a column chart DTO.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilites(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {

            var servicoRetorno = new ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // IdCliente is passed before IdCargo here, and IdPredio, IdAmbiente and
                // IdEmpresas keep their declared order.
                var pesquisa = business.SelectTempoAtendimentoFacilites(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);

                // Data goes over only on success, and Sucesso is not set on this path.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // The exception detail is not kept, and the caller sees only this generic text.
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }

        /// <summary>
        /// Has the same parameter list and return type as SelectTempoAtendimentoFacilites. Only the
        /// business method called differs.
        /// </summary>
        public ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilitesJustificativa(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {

            var servicoRetorno = new ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO>();

            try
            {
                var business = new MibeTec.Graficos.GraficosPadraoBusiness();

                // This uses the same argument order as SelectTempoAtendimentoFacilites: IdCliente
                // before IdCargo. Change both calls together if that signature changes.
                var pesquisa = business.SelectTempoAtendimentoFacilitesJustificativa(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino, IdPredio, IdAmbiente, IdEmpresas);

                // The same mapping applies here: Data on success, Sucesso and Mensagem on failure.
                if (pesquisa.Sucesso)
                {
                    servicoRetorno.Data = pesquisa.Data;
                }
                else
                {
                    servicoRetorno.Sucesso = pesquisa.Sucesso;
                    servicoRetorno.Mensagem = pesquisa.Mensagem;
                }
            }
            catch (Exception)
            {
                servicoRetorno.Sucesso = false;
                // Failures from either of the two time methods produce the same text, so the
                // message does not say which one failed.
                servicoRetorno.Mensagem = "erro ao retornar gráfico!";
            }

            return servicoRetorno;
        }
        #endregion
    }
}
