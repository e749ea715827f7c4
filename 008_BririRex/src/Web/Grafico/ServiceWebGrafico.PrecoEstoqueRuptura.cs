/*
 * Wraps chart and dashboard queries as service methods. Each method creates a new business object,
 * passes its arguments unchanged to the business method of the same name, and copies the result
 * into a new Retorno that carries the same data type. The methods share no fields and need no call
 * order, because each call builds its own GraficosPesquisaBusiness, or GraficosPadraoBusiness for
 * the PDV ideal charts. When the business result fails, its Sucesso and Mensagem are passed on and
 * Data is left as constructed. Anything thrown inside the try is replaced by a fixed message with
 * Sucesso false, so the caller gets a Retorno instead of an exception.
 */
using MibeTec.Graficos;
using QualeMex.Graficos;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {
        /// <summary>
        /// Line chart of prices for the given filters. The nine id arrays and the date range go to
        /// the business layer with no null, empty or range check. A null array, or a DataInicio
        /// later than DataTermino, reaches the business layer as given, and its handling decides
        /// the outcome.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoPrecoFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            // Created before the try so the catch can still fill it in and return it. Its starting
            // Sucesso, Mensagem and Data are whatever the Retorno constructor sets.
            var retorno = new Retorno<RetornoGraficoLinhaDTO>();
            try
            {
                // A new business object on every call means this method keeps no state between
                // requests, and concurrent calls never share an instance created here.
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoPrecoFilial(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                // Only the business Sucesso flag picks the branch. A successful result whose Data
                // is null or empty is still copied as it is.
                if (retGrafico.Sucesso)
                {
                    // On success only Data is copied. The returned Sucesso and Mensagem keep their
                    // constructed values, and any message the business layer attached to a success
                    // is not passed on.
                    retorno.Data = retGrafico.Data;                    
                }
                else
                {
                    // On failure the flag and message are passed on and Data is left untouched. A
                    // caller should therefore read Mensagem rather than Data when Sucesso is
                    // false.
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                // Catches any exception from building the business object or from running the
                // query. The exception's type and message are dropped and replaced with this fixed
                // filial text, so the caller cannot see the original cause.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos de Filiais!";                
            }
            // Every path reaches this line, so the caller always gets back the instance created at
            // the top, never null.
            return retorno;
        }

        /// <summary>
        /// Column chart of prices by client. Unlike the filial version it also takes IdBandeira and
        /// IdCliente, placed right after IdProduto. Every filter is an int array, so swapping two
        /// of them would still compile but would silently filter on the wrong field; the order must
        /// match the business signature.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // Arrays are passed by reference, so any change the business method makes to one
                // of them is also seen by the caller.
                var retGrafico = chat.SelectGraficoPrecoCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Most column-chart wrappers share this generic text, so an exception here cannot
                // be told apart from one in a sibling method by the message alone.
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Price chart by channel. It takes the same eleven arguments as SelectGraficoPrecoFilial
        /// but returns column-chart data instead of line data, and it accepts no bandeira or client
        /// filter.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoPrecoCanal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    // The business result's Data is assigned directly with no conversion, so its
                    // type must stay assignable to RetornoGraficoColunaDTO.
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes the same thirteen arguments, in the same order, as SelectGraficoPrecoCliente and
        /// differs only in the business method it calls.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoModaMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoPrecoModaMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    // The data is returned exactly as the business layer built it; this wrapper
                    // does no sorting, filtering or aggregation.
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Same thirteen-argument signature as the other client-level price wrappers. Because each
        /// wrapper copies this shape, a new filter has to be added to each wrapper and to its
        /// business method one by one.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // The business call is made once per request, with no caching, so repeated
                // identical calls each run the full query.
                var retGrafico = chat.SelectGraficoPrecoClienteMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Last of the price wrappers that take bandeira and client filters. It follows the same
        /// success, failure and exception handling as its siblings.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoPrecoClienteProduto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    // On failure Data keeps its constructed value. It is not cleared or set from
                    // the failed result.
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        #region DASHBOARD APP

        /// <summary>
        /// Dashboard pie data for one reference date instead of a date range. The parameter order
        /// here is IdEmpresa, DataReferencia, IdUsuario, with the user id last, which differs from
        /// the chart methods above.
        /// </summary>
        public Retorno<List<SelectGraficoPizzaDTO>> SelectDashAppPizza(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            var retorno = new Retorno<List<SelectGraficoPizzaDTO>>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectDashAppPizza(IdEmpresa, DataReferencia, IdUsuario);
                if (retGrafico.Sucesso)
                {
                    // The list is handed over as it is, including null or empty, with no check.
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // This fixed text belongs to this method alone, unlike the generic text shared by
                // most column charts, so it points to this call when it appears.
                retorno.Mensagem = "erro ao retornar share de gôndola por marca!";
            }
            return retorno;
        }

        /// <summary>
        /// Dashboard column data by level, returned as a list of GraficoColunaNivelDTO rather than
        /// a single chart object. It takes the same three arguments, in the same order, as
        /// SelectDashAppPizza.
        /// </summary>
        public Retorno<List<GraficoColunaNivelDTO>> SelectDashAppPorCargo(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            var retorno = new Retorno<List<GraficoColunaNivelDTO>>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // DataReferencia goes through without adjustment, so any time-of-day part it
                // carries reaches the business layer.
                var retGrafico = chat.SelectDashAppPorCargo(IdEmpresa, DataReferencia, IdUsuario);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }
            return retorno;
        }

        #endregion


        #region GRÁFICOS ESTOQUE

        /// <summary>
        /// Stock line chart. It has the same eleven arguments and return type as
        /// SelectGraficoPrecoFilial and the same filial error text, so a failure can be traced only
        /// by knowing which method was called.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoEstoqueFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoLinhaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoEstoqueFilial(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    // As in the price wrappers, only Data is copied on success.
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos de Filiais!";
            }
            return retorno;
        }

        /// <summary>
        /// Stock by channel: the column-chart counterpart of SelectGraficoPrecoCanal, with
        /// identical arguments.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoEstoqueCanal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Stock by product, taking the same eleven arguments as the other stock wrappers and
        /// returning column-chart data.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // IdProduto is forwarded with no empty check. Whether an empty array means no
                // filter or no rows depends on the business layer.
                var retGrafico = chat.SelectGraficoEstoqueProduto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        #endregion

        #region RUPTURA DE GONDOLA

        /// <summary>
        /// Rupture line chart by filial. Like the other filial wrappers it returns
        /// RetornoGraficoLinhaDTO, while the remaining rupture methods return column or pie data.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoRupturaFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoLinhaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoRupturaFilial(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Same filial-specific text as the price and stock filial wrappers.
                retorno.Mensagem = "erro ao retornar os gráficos de Filiais!";
            }
            return retorno;
        }

        /// <summary>
        /// The only method here that returns RetornoGraficoPizzaDTO. Data is assigned directly, so
        /// changing this return type also means changing the return type of the business
        /// SelectGraficoRupturaCanal.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectGraficoRupturaCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoPizzaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoRupturaCanal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // The wording of this fixed text differs slightly from the sibling rupture
                // messages, so it cannot be matched by exact string against them.
                retorno.Mensagem = "erro ao retornar os gráfico!";
            }
            return retorno;
        }

        /// <summary>
        /// Rupture by product, with the same eleven filter arguments as the other rupture wrappers.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoRupturaProduto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Rupture by category. It still takes brand and product arrays rather than a category
        /// array, and passes them through as they are.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoRupturaCategoria(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Rupture by client. Unlike SelectGraficoPrecoCliente it takes no IdBandeira or IdCliente,
        /// so client-level narrowing can only come from the remaining filters.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // All eleven arguments go to the business call in the order they were received.
                var retGrafico = chat.SelectGraficoRupturaCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        #endregion

        #region SHARE SELSARA CONCORRENTE

        /// <summary>
        /// Share chart against competitors. It swaps the brand and product filters for
        /// IdSubCategoria and adds IdBandeira and IdCliente, for twelve arguments in all.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // IdSubCategoria sits where IdMarca sits in the price wrappers. Since both are int
                // arrays, the compiler would not catch a mix-up between the two families.
                var retGrafico = chat.SelectGraficoShareSelsaraConcorrente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdSubCategoria, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Subcategory variant of the share chart. It has the same twelve arguments and handling as
        /// SelectGraficoShareSelsaraConcorrente.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteSubcategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoShareSelsaraConcorrenteSubcategoria(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdSubCategoria, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Channel variant of the share chart. It drops IdBandeira and IdCliente, leaving ten
        /// arguments, so it cannot be narrowed to a banner or a client.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                var retGrafico = chat.SelectGraficoShareSelsaraConcorrenteCanal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdSubCategoria, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        /// <summary>
        /// Client variant of the share chart, again with twelve arguments, ending in IdBandeira,
        /// IdCliente and the date range.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<RetornoGraficoColunaDTO>();
            try
            {
                var chat = new GraficosPesquisaBusiness();
                // The business result is read once for Sucesso and then for Data or Mensagem. No
                // retry is made on failure.
                var retGrafico = chat.SelectGraficoShareSelsaraConcorrenteCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdRede, IdSubCategoria, IdBandeira, IdCliente, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar os gráficos!";
            }
            return retorno;
        }

        #endregion

        #region PDV IDEAL

        /// <summary>
        /// PDV ideal chart by region. It calls GraficosPadraoBusiness instead of
        /// GraficosPesquisaBusiness and filters by IdCargo and IdFormulario instead of diretoria,
        /// rede, marca and produto, for nine arguments in all. The result is a list of
        /// GraficosChatsJsDTO.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRegional(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor,  int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                // A different business class from the rest of this code, so a change to the shared
                // wrapper pattern has to be checked against both business types.
                var chat = new GraficosPadraoBusiness();
                var retGrafico = chat.SelectGraficoPDVIdealRegional(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // This text names the grouping and has no trailing exclamation mark, so the
                // failing PDV method can be identified from the message alone.
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por regional";
            }
            return retorno;
        }

        /// <summary>
        /// PDV ideal chart by filial, with the same nine arguments in the same order as the
        /// regional version.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                var chat = new GraficosPadraoBusiness();
                // IdCargo comes third, where the other chart families take IdDiretoria, so callers
                // reusing filter arrays must not pass one in place of the other.
                var retGrafico = chat.SelectGraficoPDVIdealFilial(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por filial";
            }
            return retorno;
        }

        /// <summary>
        /// PDV ideal chart by network. It has the same nine arguments as the regional and filial
        /// versions, even though there is no IdRede parameter to narrow the network itself.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRede(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {
                var chat = new GraficosPadraoBusiness();
                var retGrafico = chat.SelectGraficoPDVIdealRede(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdPromotor, IdFormulario, DataInicio, DataTermino);
                if (retGrafico.Sucesso)
                {
                    retorno.Data = retGrafico.Data;
                }
                else
                {
                    retorno.Sucesso = retGrafico.Sucesso;
                    retorno.Mensagem = retGrafico.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // A per-method message, like the other PDV wrappers, so each of the three can be
                // told apart when it fails.
                retorno.Mensagem = "erro ao retornar gráfico pdv ideal por rede";
            }
            return retorno;
        }
        #endregion

    }
}
