/*
 * Exposes chart and dashboard queries as a thin layer over GraficosPadraoBusiness. Each public
 * method creates a new business object, passes its own parameters unchanged to the business method
 * of the same name, and repackages the answer in a new Retorno of the same element type. On
 * business success only Data is copied across. On business failure Sucesso and Mensagem are copied
 * instead. Any exception is swallowed and turned into Sucesso = false with a fixed message. The
 * class holds no fields or shared state here, so the methods can be called in any order and each
 * call stands alone.
 */
using MibeTec.Graficos;
using QualeMex.Graficos;
using QualeMex.Graficos.Garsator;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;

namespace BririRex.Web.Grafico
{
    public partial class ServiceWebGrafico : IServiceWebGrafico
    {
      
        #region Meta Real - Cards de Representatividade

        /// <summary>
        /// Passes the ten hierarchy filters through in the order received: two ints, the
        /// IdDiretoria, IdRegional, IdFilial, IdUsuarioRel and IdCargo arrays, TipoPainelVenda,
        /// then the date range. Nothing here checks the arrays for null or emptiness or the dates
        /// for order. What a null array, an empty array or DataInicio after DataTermino produces is
        /// decided entirely by the business method.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            // Created before the try so the catch block has an object to fill. Its starting
            // Sucesso, Mensagem and Data come from the Retorno constructor, and the success path
            // below keeps that starting Sucesso.
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            // The try covers both the construction of the business object and the query, so an
            // exception thrown by either one ends in the catch block below.
            try
            {

                // A new business instance is made on every call and dropped afterwards. Any
                // instance state in GraficosPadraoBusiness never carries over between calls made
                // through this method.
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeReaisHierarquia(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

                // Only the Sucesso flag picks the branch. The business Data is not inspected, so a
                // successful result whose list is null or empty is handed to the caller exactly as
                // it came.
                if (retornoBusiness.Sucesso)
                {
                    // The success path copies only the Data reference and leaves retorno.Sucesso
                    // unassigned. The caller therefore sees the flag value the Retorno constructor
                    // gave. Any Mensagem the business layer set on a successful result is not
                    // carried over.
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    // The failure path copies the flag and the message but leaves retorno.Data at
                    // its constructed value. Any list the business layer returned alongside a
                    // failure does not reach the caller.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // The caught exception is not bound to a variable, so its type, message and stack
                // are discarded. The caller can only tell a thrown error from a reported failure
                // by this fixed message text.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                // Returns the same object the final return would give, so execution after the
                // catch ends the same way whether or not this early return is present.
                return retorno;
            }

            // Reached after either branch of the Sucesso test. The caller gets a Retorno that is
            // independent of the business one, though on success its Data refers to the same list
            // object.
            return retorno;
        }

        /// <summary>
        /// Same wrapper as SelectGraficoRepresentatividadeReaisHierarquia, with identical
        /// parameters in identical order; only the business method called differs. A change to the
        /// error handling or the copying rules has to be repeated in each of these copies to keep
        /// them consistent.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                // The argument list matches this method's parameter list position by position.
                // Since every filter array has type int[], swapping two of them would still
                // compile, so any reordering must be checked against the business signature.
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeHierarquia(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    // As in the other wrappers, only Data moves on success. With the same inputs,
                    // this method and its Reais twin differ only in what the business layer fills
                    // in.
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
                // Uses the same fixed failure text as the other Representatividade and Cobertura
                // methods. A caller reading only Mensagem cannot tell which of these charts threw.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// One of eight Representatividade wrappers that vary by name only: with or without Reais,
        /// Hierarquia or Geral, and with or without Superior. All eight take the same ten
        /// parameters in the same order and follow the same success, failure and exception rules.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                // Name and arguments match the business method one to one. Renaming either side,
                // or changing the business parameter list, needs the same change here, because no
                // mapping or defaulting happens in this layer.
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeReaisGeral(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Geral counterpart of SelectGraficoRepresentatividadeHierarquia. IdHierarquia is still
        /// passed along even though the name says Geral; how the business layer uses it is not
        /// decided here.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeGeral(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

                if (retornoBusiness.Sucesso)
                {
                    retorno.Data = retornoBusiness.Data;
                }
                else
                {
                    // Copies the business failure flag and message exactly as they are. Text
                    // written by the business layer reaches the caller unchanged here, unlike the
                    // exception path, which replaces it.
                    retorno.Sucesso = retornoBusiness.Sucesso;
                    retorno.Mensagem = retornoBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// First of the four Superior variants. Their parameters are the same as the non-Superior
        /// methods, so the difference in results comes from the business method alone, not from any
        /// input adjustment in this wrapper.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeReaisHierarquiaSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Superior version of SelectGraficoRepresentatividadeHierarquia. It forwards the same
        /// arrays by reference, so anything the business layer does to their contents is visible to
        /// the caller afterwards.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeHierarquiaSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Reais, Geral and Superior combination. It is built the same way as its seven siblings,
        /// and a failure reported by the business layer is passed up as is.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeReaisGeralSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Last of the eight Representatividade wrappers. It closes the group that shares the
        /// ten-parameter hierarchy signature with SelectGraficoCoberturaVendedor below.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoRepresentatividadeGeralSuperior(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Cards de Meta Cobertura Vendedor

        /// <summary>
        /// Uses the ten-parameter hierarchy signature of the Representatividade group, in the same
        /// order with the dates last. A caller that builds those arguments once can reuse them for
        /// this call unchanged.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaVendedor(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoCoberturaVendedor(IdHierarquia, idEmpresa, IdDiretoria, IdRegional, IdFilial, IdUsuarioRel, IdCargo, TipoPainelVenda, DataInicio, DataTermino);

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
                // Same fixed text as the Representatividade group, so a failure here is reported
                // in the same words as a failure in those charts.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Cards de Positivação Cliente
        /// <summary>
        /// Starts the second parameter shape: IdEmpresa and IdUsuario first, then the date range,
        /// then the IdCliente, IdFamilia, IdProduto and IdUsuarios arrays. Here the dates come
        /// before the arrays, unlike the hierarchy group, where they come last.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoPositivacaoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                // IdUsuario (single) and IdUsuarios (array) are separate arguments and are passed
                // in separate positions. Mixing them up would not compile, because one is an int
                // and the other an int[].
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoPositivacaoPedido(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Cards de Trade Ruptura
        /// <summary>
        /// Shares the eight-parameter shape of SelectGraficoPositivacaoPedido. The two TradeRuptura
        /// methods differ only in the business method called, with and without the Cliente suffix.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRuptura(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradeRuptura(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Cliente variant of SelectGraficoTradeRuptura, with identical arguments. The caller
        /// decides which one to use, and this layer adds no client-specific filtering.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRupturaCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradeRupturaCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                // The exception text does not mention TradeRuptura. It repeats the same message
                // the earlier chart wrappers use.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Cards de Trade Share
        /// <summary>
        /// TradeShare pair, built like the TradeRuptura pair with the same eight parameters in the
        /// same order and the same result handling.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShare(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradeShare(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Cliente variant of SelectGraficoTradeShare. Any difference from the base chart comes
        /// only from the business method called.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShareCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradeShareCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Cards de Trade Ponto Extra
        /// <summary>
        /// TradePontoExtra pair, the last group with the client, family, product and user filter
        /// shape.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtra(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradePontoExtra(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Cliente variant of SelectGraficoTradePontoExtra. Like every wrapper in this file, it
        /// leaves Data unset whenever the business call reports failure.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtraCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTradePontoExtraCliente(IdEmpresa, IdUsuario, DataInicio, DataTermino, IdCliente, IdFamilia, IdProduto, IdUsuarios);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real -  Real Cumprimento Triagens
        /// <summary>
        /// Third parameter shape: after the company, user and dates come the Predio array, a
        /// string[] QrCode, the IdCliente, IdCargo and IdUsuarios arrays, and finally the scalar
        /// TipoCronograma. QrCode is the only string filter in the file, and no trimming or
        /// validation of its entries happens here.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                // TipoCronograma is passed last, as an int with no range check here, so an unknown
                // schedule type reaches the business layer unchanged.
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTarefaProgramadaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, TipoCronograma);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        /// <summary>
        /// Reduced form of SelectGraficoTarefaProgramadaMetros. It keeps Predio, QrCode and
        /// TipoCronograma but has no IdCliente, IdCargo or IdUsuarios parameters, so those filters
        /// cannot be applied through this call.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExternaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int TipoCronograma)
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoSolicitacaoExternaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, Predio, QrCode, TipoCronograma);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real -  Real Cumprimento Triagens
        /// <summary>
        /// Takes both the scalar IdEmpresa and an IdEmpresas array, plus a scalar TipoLimpeza
        /// placed between the dates and the arrays. All eleven values are passed in this order
        /// without merging the two company inputs or checking one against the other.
        /// </summary>
        public Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpezaMetros(
            int IdEmpresa,
            int IdUsuario,
            DateTime DataInicio,
            DateTime DataTermino,
            int TipoLimpeza,
            int[] Predio,
            string[] QrCode,
            int[] IdCliente,
            int[] IdCargo,
            int[] IdUsuarios,
            int[] IdEmpresas
        )
        {
            Retorno<List<GraficosChatsJsDTO>> retorno = new Retorno<List<GraficosChatsJsDTO>>();
            try
            {

                // The order here is different from SelectGraficoTarefaProgramadaMetros:
                // TipoLimpeza comes fifth, and there is no TipoCronograma. Code written against
                // the other method's argument order must not be reused here.
                Retorno<List<GraficosChatsJsDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectGraficoTarefaProgramadaTipoLimpezaMetros(IdEmpresa, IdUsuario, DataInicio, DataTermino, TipoLimpeza, Predio, QrCode, IdCliente, IdCargo, IdUsuarios, IdEmpresas);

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
                retorno.Mensagem = "erro ao retornar gráfico Meta Real";
                return retorno;
            }

            return retorno;
        }
        #endregion


        #region Meta Real - Gráficos Cards Dorvolix
        /// <summary>
        /// Returns RetornoIndicadorSimplesQtdDTO items rather than chart DTOs and takes only
        /// IdEmpresa and IdUsuario. There are no date range or filter arrays, so the business
        /// method decides any period used.
        /// </summary>
        public Retorno<List<RetornoIndicadorSimplesQtdDTO>> SelectDashboardQtdDorvolix(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<RetornoIndicadorSimplesQtdDTO>> retorno = new Retorno<List<RetornoIndicadorSimplesQtdDTO>>();
            try
            {

                // Same copy rules as the chart wrappers. Only the element type differs, and the
                // generic Retorno keeps the business result's type unchanged.
                Retorno<List<RetornoIndicadorSimplesQtdDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectDashboardQtdDorvolix(IdEmpresa, IdUsuario);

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
                // This method and the two after it use a shorter, generic failure text instead of
                // the Meta Real one used above.
                retorno.Mensagem = "erro ao retornar gráfico!";
                return retorno;
            }

            return retorno;
        }
        #endregion
        #region Grafico Dashboard - Dorvolix
        /// <summary>
        /// The element type lives in the QualeMex.Graficos.Dorvolix namespace, which is not among
        /// the using directives at the top, so it is written in full at each use. The method takes
        /// only IdEmpresa and IdUsuario and follows the same success, failure and exception rules.
        /// </summary>
        public Retorno<List<QualeMex.Graficos.Dorvolix.IndicadorInadimplenteDTO>> SelectDashboardInadimpletesDorvolix(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<QualeMex.Graficos.Dorvolix.IndicadorInadimplenteDTO>> retorno = new Retorno<List<QualeMex.Graficos.Dorvolix.IndicadorInadimplenteDTO>>();
            try
            {

                Retorno<List<QualeMex.Graficos.Dorvolix.IndicadorInadimplenteDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectDashboardInadimpletesDorvolix(IdEmpresa, IdUsuario);

                if (retornoBusiness.Sucesso)
                {
                    // The list reference is handed over as the business layer built it. Neither
                    // this method nor the caller gets a separate copy.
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
                retorno.Mensagem = "erro ao retornar gráfico!";
                return retorno;
            }

            return retorno;
        }
        #endregion

        #region Meta Real - Gráfico Garsator Avaliacao Pesquisa
        /// <summary>
        /// Returns GraficosChartsJSColunaFilialDTO items, a different element type from the other
        /// chart methods. Its arrays come before the dates, in the order IdUsuarios, IdCliente,
        /// IdCargo, which is yet another arrangement unlike the earlier groups.
        /// </summary>
        public Retorno<List<GraficosChartsJSColunaFilialDTO>> SelectIndicadorAvaliacaoPesquisaGarsator(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<GraficosChartsJSColunaFilialDTO>> retorno = new Retorno<List<GraficosChartsJSColunaFilialDTO>>();
            try
            {

                // The arguments follow this method's own parameter list, which is also the business
                // method's order; check its signature before reordering either one.
                Retorno<List<GraficosChartsJSColunaFilialDTO>> retornoBusiness = new GraficosPadraoBusiness()
                    .SelectIndicadorAvaliacaoPesquisaGarsator(IdEmpresa, IdUsuario, IdUsuarios, IdCliente, IdCargo, DataInicio, DataTermino);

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
                // Even for this Garsator chart the exception text is the generic one, so the
                // caller cannot tell from Mensagem which of the last three methods threw.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
                return retorno;
            }

            // Returns the wrapper whichever way the branch went. Callers must check Sucesso before
            // reading Data, because Data is not set whenever the business call fails or throws.
            return retorno;
        }
        #endregion
    }
}
