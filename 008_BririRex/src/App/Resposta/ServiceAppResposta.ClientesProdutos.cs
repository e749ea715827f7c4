/*
 * Serves the mobile app's read requests for clients, forms, questionnaires, channels, products,
 * categories, promotions, areas, goals, rules and reports, and hands each result back as a JSON
 * stream. Each public method follows one path: it builds an empty Retorno envelope, calls a
 * business object, copies the data or the failure into the envelope, and passes the envelope to
 * RetornoJsonApp.RetornoJson. Exceptions are caught inside each method, so a failure reaches the
 * caller as Sucesso false with a fixed message rather than as a thrown error. The methods share no
 * state with each other except that SelectProduto reads the class member caminhoImagemProduto, so
 * they can be called in any order.
 */
using MibeTec.Areas;
using MibeTec.Clientes;
using MibeTec.Erros;
using MibeTec.Estruturas;
using MibeTec.Formularios;
using MibeTec.Global;
using MibeTec.Metas;
using MibeTec.Produtos;
using MibeTec.Relatorios;
using MibeTec.Usuarios;
using QualeMex.MeusResultados;
using QualeMex.Areas;
using QualeMex.Avaliacoes;
using QualeMex.Clientes;
using QualeMex.Formularios;
using QualeMex.Global;
using QualeMex.Metas;
using QualeMex.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Usuarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Data.Common;
using System.Web.Script.Serialization;

namespace BririRex.App.Resposta
{
    /// <summary>
    /// Serviço criado para resposta do app.
    /// </summary>
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        #region SelectClienteRealizadoSemana
        /// <summary>
        /// Returns the clients done in the week for idUsuario, as supplied by EstruturaBusiness.
        /// The same shape is used by the methods below: business call, then either a converted
        /// payload or a copied failure, then serialisation. A business failure returns the business
        /// layer's own message, while an exception returns the fixed text below.
        /// </summary>
        public Stream SelectClienteRealizadoSemana(int idUsuario)
        {
            // Created before the try so that the catch block can fill it in and the final return
            // always has an envelope to serialise, even when the business call throws.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectClienteRealizadoSemana(idUsuario);

                // On success only Data is set; Sucesso and Mensagem keep whatever values a new
                // Retorno starts with, so the reply's success flag depends on Retorno's own
                // initial state.
                if (retBusiness.Sucesso)
                {
                    // ConverterDTO.ToDtoApp turns the business payload into the
                    // IDictionary<string, object> that the envelope's Data expects before it is
                    // serialised.
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    // Both flag and message are copied so that the app sees the business layer's
                    // own reason for the failure; Data is left unset in this branch.
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The error is recorded against idUsuario before the envelope is marked as failed.
                // If IncluirErro throws here, that exception leaves the method and no JSON stream
                // is returned.
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }
            // Sits outside the try so that success, business failure and caught exception all end
            // in the same serialisation call.
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectFormularioRealizadoDia
        /// <summary>
        /// Same flow as SelectClienteRealizadoSemana, but it queries the forms done in the day for
        /// idUsuario through EstruturaBusiness. An exception is logged against the user, and only
        /// the generic "Ocorreu um erro ao carregar!" message is returned.
        /// </summary>
        public Stream SelectFormularioRealizadoDia(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectFormularioRealizadoDia(idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectQuestionarioRealizadoDia
        /// <summary>
        /// Queries the questionnaires done in the day for idUsuario through EstruturaBusiness. It
        /// shares its generic error text with SelectFormularioRealizadoDia, so the app cannot tell
        /// from the message alone which of the two calls failed.
        /// </summary>
        public Stream SelectQuestionarioRealizadoDia(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectQuestionarioRealizadoDia(idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectClienteAppEdicao
        /// <summary>
        /// Loads one client's edit data by IdCliente through ClienteBusiness. Unlike the methods
        /// that call ErroBusiness, its catch block records nothing, so the exception's message and
        /// stack trace are dropped and only the fixed text reaches the caller.
        /// </summary>
        public Stream SelectClienteAppEdicao(int IdCliente)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new ClienteBusiness().SelectClienteAppEdicao(IdCliente);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar dados de edição do cliente!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectCadastroCliente
        /// <summary>
        /// Searches the client register for a company and user, filtered by CampoBusca and by the
        /// Latitude/Longitude strings, which are forwarded as text without parsing. The business
        /// layer returns a DataSet rather than ready data, so the first table is mapped to DTOs
        /// here.
        /// </summary>
        public Stream SelectCadastroCliente(int IdEmpresa, int IdUsuario, string CampoBusca, string Latitude, string Longitude)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The app cannot set the third, seventh and eighth arguments: they are always
                // true, a null int[] and true. The null is cast to int[] so that the literal has
                // the parameter's array type.
                Retorno<DataSet> retBusiness = new ClienteBusiness().SelectCadastroCliente(IdEmpresa, IdUsuario, true, CampoBusca, Latitude, Longitude, (int[])null, true);

                if (retBusiness.Sucesso)
                {
                    // Only the first table of the DataSet is read. If the DataSet has no tables,
                    // or Data is null, the indexer throws, and the catch turns that into "Erro ao
                    // retornar cliente".
                    DataTable tabela = retBusiness.Data.Tables[0];
                    // Geral.ToList maps each row of the table into a SelectClienteAppDTO, and the
                    // resulting list is then converted for the envelope. An empty table gives an
                    // empty list rather than a failure.
                    retorno.Data = ConverterDTO.ToDtoApp(Geral.ToList<SelectClienteAppDTO>(tabela));
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                // Nothing is logged here, so a mapping error and a database error give the same
                // message with no trace kept.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectCadastroClienteGeral
        /// <summary>
        /// Same as SelectCadastroCliente, but the search is for the whole company, with no user id.
        /// The fixed argument true is passed in third position, and there is no array argument.
        /// </summary>
        public Stream SelectCadastroClienteGeral(int IdEmpresa, string CampoBusca, string Latitude, string Longitude)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<DataSet> retBusiness = new ClienteBusiness().SelectCadastroClienteGeral(IdEmpresa, true, CampoBusca, Latitude, Longitude);

                if (retBusiness.Sucesso)
                {
                    // Rows are mapped to SelectClienteGeralAppDTO, a different DTO from the
                    // per-user search, so the column names in the first table must match that
                    // type's members.
                    DataTable tabela = retBusiness.Data.Tables[0];
                    retorno.Data = ConverterDTO.ToDtoApp(Geral.ToList<SelectClienteGeralAppDTO>(tabela));
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectCanal
        /// <summary>
        /// Lists a company's channels through EstruturaBusiness. There is no user id to log
        /// against, so the error is logged with a null user and the company id is added to the
        /// message text.
        /// </summary>
        public Stream SelectCanal(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectCanal(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // Example: with idEmpresa 12 and an exception message "Timeout", the stored text
                // is "Timeout - IdEmpresa: 12".
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os canais!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectUsuarioCanal
        /// <summary>
        /// Lists the channel users for idUsuario; an error is logged against that user rather than
        /// against a company.
        /// </summary>
        public Stream SelectUsuarioCanal(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectUsuarioCanal(idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectProduto
        /// <summary>
        /// Lists products for a company and user. It is the only method here that reads a class
        /// member as well as its arguments.
        /// </summary>
        public Stream SelectProduto(int idEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // caminhoImagemProduto is passed through to EstruturaBusiness.SelectProduto
                // unchanged, next to the two ids. The error log below records only idEmpresa, not
                // IdUsuario.
                var retBusiness = new EstruturaBusiness().SelectProduto(idEmpresa, IdUsuario, caminhoImagemProduto);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os produtos!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectCategoriaSubCategoria
        /// <summary>
        /// Returns a company's category and subcategory data; any exception is logged with a null
        /// user and the company id in the message.
        /// </summary>
        public Stream SelectCategoriaSubCategoria(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectCategoriaSubCategoria(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as categorias!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectSubCategoriaMarca
        /// <summary>
        /// Returns a company's subcategory and brand data, with the same company-id logging as
        /// SelectCategoriaSubCategoria.
        /// </summary>
        public Stream SelectSubCategoriaMarca(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectSubCategoriaMarca(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as subcategorias!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectDivulgacaoProduto
        /// <summary>
        /// Returns a company's product promotion records from EstruturaBusiness; the failure text
        /// names promotions so the app can show which load failed.
        /// </summary>
        public Stream SelectDivulgacaoProduto(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectDivulgacaoProduto(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as divulgações de produto!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectDivulgacaoProdutoTipoDivulgacao
        /// <summary>
        /// Returns the promotion-type data for a company's product promotions; the flow and logging
        /// are the same as in SelectDivulgacaoProduto.
        /// </summary>
        public Stream SelectDivulgacaoProdutoTipoDivulgacao(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectDivulgacaoProdutoTipoDivulgacao(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os tipos de divulgação de produto!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectPosicaoDivulgacaoProduto
        /// <summary>
        /// Returns the promotion-position data for a company, with the same error handling as the
        /// other company-scoped EstruturaBusiness lookups.
        /// </summary>
        public Stream SelectPosicaoDivulgacaoProduto(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectPosicaoDivulgacaoProduto(idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as posições de divulgação de produto!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectProdutoPreco
        /// <summary>
        /// Gets product prices from ProdutoBusiness for a company and user; an exception is logged
        /// against idUsuario only.
        /// </summary>
        public Stream SelectProdutoPreco(int idEmpresa, int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new ProdutoBusiness().SelectProdutoPreco(idEmpresa, idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produto Preço!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectProdutoImposto
        /// <summary>
        /// Gets product tax data from ProdutoBusiness. The parameters come in the order (idUsuario,
        /// idEmpresa), the reverse of SelectProdutoPreco.
        /// </summary>
        public Stream SelectProdutoImposto(int idUsuario, int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // The two ids are forwarded in that same order, so a caller that passes them in
                // the SelectProdutoPreco order would query with the ids swapped.
                var retBusiness = new ProdutoBusiness().SelectProdutoImposto(idUsuario, idEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar Produto Imposto!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectAreaFuncionalidade
        /// <summary>
        /// Gets the areas and features for a user within a company from AreaFuncionalidadeBusiness;
        /// errors are logged against idUsuario.
        /// </summary>
        public Stream SelectAreaFuncionalidade(int idUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new AreaFuncionalidadeBusiness().SelectAreaFuncionalidade(idUsuario, IdEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as areas!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectSubFuncionalidade
        /// <summary>
        /// Gets the sub-features for idUsuario from AreaFuncionalidadeBusiness; there is no company
        /// argument, so the user id alone scopes the query.
        /// </summary>
        public Stream SelectSubFuncionalidade(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new AreaFuncionalidadeBusiness().SelectSubFuncionalidade(idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as subfuncionalidades!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectMeta
        /// <summary>
        /// Gets the goals for idUsuario through EstruturaBusiness and logs any exception against
        /// that user.
        /// </summary>
        public Stream SelectMeta(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new EstruturaBusiness().SelectMeta(idUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as metas!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectRegra
        /// <summary>
        /// Gets a company's rules from RegraBusiness; any exception is logged with a null user and
        /// the IdEmpresa value added to the message.
        /// </summary>
        public Stream SelectRegra(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new RegraBusiness().SelectRegra(IdEmpresa);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as regras!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectHistoricoAvaliacao
        /// <summary>
        /// Gets the evaluation history for a company and user from RelatorioBusiness.
        /// </summary>
        public Stream SelectHistoricoAvaliacao(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectHistoricoAvaliacao(IdEmpresa, IdUsuario);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // Even though IdUsuario is available, the log entry uses a null user and records
                // only IdEmpresa, so the user must be found some other way.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdEmpresa: " + IdEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o histórico de avaliação!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectMinhaLinhaTempo
        /// <summary>
        /// Gets the user's own timeline from RelatorioBusiness. ProximoRegistro is forwarded
        /// unchanged, so how it selects records depends entirely on the business call.
        /// </summary>
        public Stream SelectMinhaLinhaTempo(int IdUsuario, int ProximoRegistro)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectMinhaLinhaTempo(IdUsuario, ProximoRegistro);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar minha linha do tempo!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectMinhasContribuicoes
        /// <summary>
        /// Gets the user's contributions from RelatorioBusiness; ProximoRegistro is forwarded
        /// unchanged, as in SelectMinhaLinhaTempo.
        /// </summary>
        public Stream SelectMinhasContribuicoes(int IdUsuario, int ProximoRegistro)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectMinhasContribuicoes(IdUsuario, ProximoRegistro);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as minhas avaliações!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectSelectCoachingMensal
        /// <summary>
        /// Gets the monthly coaching report for idUsuario. The caller supplies only the user; the
        /// second argument to the business method is fixed in code.
        /// </summary>
        public Stream SelectSelectCoachingMensal(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                // 901 is a literal passed on every call; the app has no way to choose another
                // value.
                var retBusiness = new RelatorioBusiness().SelectSelectCoachingMensal(idUsuario, 901);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The user id goes into the message text while the log's user field stays null,
                // which is the opposite of the pattern in SelectMeta.
                new ErroBusiness().IncluirErro(null, e.StackTrace, e.Message + " - IdUsuario: " + idUsuario);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o coaching mensal!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectLinhaTempoSubordinados
        /// <summary>
        /// Gets the timeline of the user's subordinates from RelatorioBusiness. ProximoRegistro is
        /// forwarded unchanged, and errors are logged against IdUsuario.
        /// </summary>
        public Stream SelectLinhaTempoSubordinados(int IdUsuario, int ProximoRegistro)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                var retBusiness = new RelatorioBusiness().SelectLinhaTempoSubordinados(IdUsuario, ProximoRegistro);

                if (retBusiness.Sucesso)
                {
                    retorno.Data = ConverterDTO.ToDtoApp(retBusiness.Data);
                }
                else
                {
                    retorno.Sucesso = retBusiness.Sucesso;
                    retorno.Mensagem = retBusiness.Mensagem;
                }
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar linha do tempo dos subordinados!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
    }
}
