/*
 * Serves the app's read endpoints for forms, questionnaires, organisational structure and clients,
 * plus a test-email trigger, each select returning a JSON stream. Every select method has one
 * shape: create an empty Retorno envelope, call a business class, and on success turn its DTO list
 * into app dictionaries with ToDtoApp. On a business failure it copies that result's flag and
 * message across; on an exception it sets a fixed message and, in all but one method, records the
 * error through ErroBusiness. The constructor loads base paths and integration settings from
 * application settings, and two client lookups pass one of those paths on to the business layer.
 */
using System;
using System.Linq;
using ZenraVel.Retornos;
using MibeTec.Erros;
using System.Collections.Generic;
using System.Configuration;
using MibeTec.Global;
using QualeMex.Formularios;
using MibeTec.Formularios;
using MibeTec.Estruturas;
using QualeMex.Global;
using QualeMex.Usuarios;
using QualeMex.Clientes;
using QualeMex.Produtos;
using Newtonsoft.Json;
using System.ServiceModel.Web;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Data.SqlClient;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex;
using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf;
using Syncfusion.DocToPDFConverter;
using MibeTec.Clientes;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        #region Variaveis
           
            /// <summary>
            /// Each of these fields is filled in the constructor from an application setting and is
            /// not changed anywhere in this code. ConfigurationManager.AppSettings returns null for
            /// a missing key, so an absent setting leaves the field null with no error at
            /// construction time.
            /// </summary>
            private string caminhoImagemCliente;
            /// <summary>
            /// Base locations for files, schedule files, interactive quizzes, product images,
            /// profile images and icons, each read from its own UrlSelect setting.
            /// </summary>
            private string caminhoArquivo;
            private string caminhoArquivoCronograma;
            private string caminhoQuizInterativo;
            private string caminhoImagemProduto;
            private string caminhoImagem;
            private string caminhoIcones;
            /// <summary>
            /// Image and file locations for students, courses, materials, help, methodology,
            /// training and lesson plans, again one setting per field.
            /// </summary>
            private string caminhoImagemAluno;
            private string caminhoArquivoCurso;
            private string caminhoImagemMaterial;
            private string caminhoImagemAjuda;
            private string caminhoImagemMetodologia;
            private string caminhoImagemTreino;
            private string caminhoImagemPlanoAula;
            /// <summary>
            /// Unlike the fields around it, this one is read from an UrlInsert setting rather than
            /// an UrlSelect setting.
            /// </summary>
            private string caminhoImagemValidacaoFacial;
            private string caminhoImagemChamado;
            private string caminhoImagemOcorrenciaPonto;
            private string caminhoArquivoDocumentoAssinatura;
            private string caminhoSelectImagemFuncionalidadeIndicador;
            /// <summary>
            /// Integration endpoints come in pairs: each base URL has an HML-suffixed twin read
            /// from a separate key, so both can be configured side by side.
            /// </summary>
            private string URLBaseIntegracaoCyvilia;
            private string URLBaseIntegracaoCyviliaHML;
            /// <summary>
            /// The integration key is read from configuration in the same way as the URLs.
            /// </summary>
            private string Cyvilia_api_key;
            private string URLBaseIntegracaoCyviliaIndustria;
            private string URLBaseIntegracaoCyviliaIndustriaHML;
        #endregion

        #region Construtor

            /// <summary>
            /// Reads every setting once, when the instance is created. The select methods never
            /// read configuration themselves, so a missing key shows up later, as a null path
            /// handed to the business layer, rather than here.
            /// </summary>
            public ServiceAppResposta()
            {
                // Every assignment reads an independent key, so the order of these lines has no
                // effect on the result.
                caminhoImagem = ConfigurationManager.AppSettings["UrlSelectImagemPerfil"];
                caminhoImagemCliente = ConfigurationManager.AppSettings["UrlSelectImagemCliente"];
                caminhoImagemProduto = ConfigurationManager.AppSettings["UrlSelectImagemProduto"];
                caminhoArquivo = ConfigurationManager.AppSettings["UrlSelectArquivos"];
                caminhoArquivoCronograma = ConfigurationManager.AppSettings["UrlSelectArquivosCronograma"];
                caminhoQuizInterativo = ConfigurationManager.AppSettings["UrlSelectQuizInterativo"];
                caminhoIcones = ConfigurationManager.AppSettings["UrlSelectIcones"];
                caminhoImagemAluno = ConfigurationManager.AppSettings["UrlSelectImagemAluno"];
                caminhoArquivoCurso = ConfigurationManager.AppSettings["UrlSelectArquivoCurso"];
                caminhoImagemMaterial = ConfigurationManager.AppSettings["UrlSelectImagemMaterial"];
                caminhoImagemAjuda = ConfigurationManager.AppSettings["UrlSelectImagemAjuda"];
                caminhoImagemMetodologia = ConfigurationManager.AppSettings["UrlSelectImagemMetodologia"];
                caminhoImagemTreino = ConfigurationManager.AppSettings["UrlSelectImagemTreino"];
                caminhoImagemPlanoAula = ConfigurationManager.AppSettings["UrlSelectImagemPlanoAula"];
                caminhoImagemValidacaoFacial = ConfigurationManager.AppSettings["UrlInsertImagemValidacaoFacial"];
                caminhoImagemChamado = ConfigurationManager.AppSettings["UrlSelectImagemChamado"];
                caminhoImagemOcorrenciaPonto = ConfigurationManager.AppSettings["UrlSelectImagemOcorrenciaPonto"];
                caminhoArquivoDocumentoAssinatura = ConfigurationManager.AppSettings["UrlSelectDocumentoAssinatura"];
                URLBaseIntegracaoCyvilia = ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
                URLBaseIntegracaoCyviliaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];
                Cyvilia_api_key = ConfigurationManager.AppSettings["Cyvilia_api_key"];
                URLBaseIntegracaoCyviliaIndustria = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustria"];
                URLBaseIntegracaoCyviliaIndustriaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustriaHML"];
                // Assigned last although declared among the earlier fields; each assignment stands
                // alone, so this placement changes nothing.
                caminhoSelectImagemFuncionalidadeIndicador = ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"];
            }

        #endregion
        /// <summary>
        /// Passes the three arguments straight to EmailBusiness. Unlike the select methods there is
        /// no try/catch, so any exception reaches the caller instead of being logged and turned
        /// into a Retorno message, and nothing is returned.
        /// </summary>
        public void SendEmailTeste(int IdEmpresa, string emailPara, bool habilitaBotao)
        {
            new MibeTec.Global.EmailBusiness().SendEmailTeste(IdEmpresa, emailPara, habilitaBotao);
        }
        #region 02 - Formulario

        #region SelectFormulario

        /// <summary>
        /// Returns the user's forms as a JSON stream, with a fixed set of form ids removed before
        /// conversion.
        /// </summary>
        public System.IO.Stream SelectFormulario(int idUsuario)
        {
            // The envelope is created outside the try block, so the catch can fill it in and the
            // single return at the end always has something to serialise.
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FormularioDTO>> retornoApp = new FormularioBusiness().SelectFormulario(idUsuario);

                // On success Sucesso is not touched and keeps whatever the Retorno constructor
                // gave it; only Data is filled.
                if (retornoApp.Sucesso)
                {
                    // Ids matched against each form's Id. List.Contains is a linear scan, which is
                    // fine for this handful of entries.
                    List<int> listaRemover = new List<int>();

                    listaRemover.Add(778);
                    listaRemover.Add(802);
                    listaRemover.Add(836);
                    listaRemover.Add(877);
                    listaRemover.Add(878);
                    listaRemover.Add(881);
                    listaRemover.Add(882);
                    listaRemover.Add(890);//Formulários questionários que não será exibido no APP

                    // Filtering happens before ToDtoApp, so excluded forms never reach the app.
                    // Example: Ids 778, 100 and 890 come back from the business layer, and only
                    // 100 survives. If Data were null here, Where would throw
                    // ArgumentNullException, and the catch below would log it and return the
                    // generic message.
                    retornoApp.Data = retornoApp.Data.Where(w => !listaRemover.Contains(w.Id)).ToList();

                    // Converts the filtered DTO list into the dictionary shape the JSON serialiser
                    // expects.
                    retorno.Data = retornoApp.Data.ToDtoApp();               
                }
                else
                {
                    // Business failure: the flag and message are passed through unchanged and Data
                    // stays unset.
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // Logs the stack trace and message against the requesting user, then replaces any
                // detail with a fixed message, so the app never receives exception text.
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            // Every path, whether success, business failure or exception, ends here with the same
            // envelope type serialised to a stream.
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectQuestionario

        /// <summary>
        /// Same pattern as SelectFormulario but with no id filtering: every questionnaire the
        /// business layer returns for the user is converted and sent.
        /// </summary>
        public System.IO.Stream SelectQuestionario(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<QuestionarioDTO>> retornoApp = new FormularioBusiness().SelectQuestionario(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // This message is the same one used by SelectQuestionarioCriterio and
                // SelectQuestionarioItem, so the app cannot tell which call failed; the logged
                // stack trace can.
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }


        #endregion

        #region SelectQuestionarioCriterio

        /// <summary>
        /// Loads the questionnaire criteria for the user and converts them with ToDtoApp; failures
        /// and exceptions are handled exactly as in SelectQuestionario.
        /// </summary>
        public System.IO.Stream SelectQuestionarioCriterio(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<QuestionarioCriterioDTO>> retornoApp = new FormularioBusiness().SelectQuestionarioCriterio(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectQuestionarioItem

        /// <summary>
        /// Loads the questionnaire items for the user; the result and error handling follow the
        /// shared pattern with no extra filtering.
        /// </summary>
        public System.IO.Stream SelectQuestionarioItem(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<QuestionarioItemDTO>> retornoApp = new FormularioBusiness().SelectQuestionarioItem(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectFormularioItem
        /// <summary>
        /// Loads the form items for the user. The ids removed in SelectFormulario are not removed
        /// here, so items belonging to those forms are still sent.
        /// </summary>
        public System.IO.Stream SelectFormularioItem(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FormularioItemDTO>> retornoApp = new FormularioBusiness().SelectFormularioItem(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os itens dos formulários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectFormularioFluxo

        /// <summary>
        /// Loads the form flow records for the user and serialises them through the same success,
        /// failure and exception path.
        /// </summary>
        public System.IO.Stream SelectFormularioFluxo(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();
            try
            {
                Retorno<List<FormularioFluxoDTO>> retornoApp = new FormularioBusiness().SelectFormularioFluxo(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                // Same fixed text as SelectFormulario, SelectFormularioPaiFilho and
                // SelectFormularioCategoria; only the log tells these failures apart.
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectFormularioPaiFilho

        /// <summary>
        /// Loads the parent/child form links for the user; no filtering is applied, so links to
        /// forms hidden by SelectFormulario can still appear.
        /// </summary>
        public System.IO.Stream SelectFormularioPaiFilho(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FormularioPaiFilhoDTO>> retornoApp = new FormularioBusiness().SelectFormularioPaiFilho(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectQuestionarioHierarquia
        /// <summary>
        /// Loads the questionnaire hierarchy for the user and converts it for the app; its error
        /// message is specific to this call.
        /// </summary>
        public System.IO.Stream SelectQuestionarioHierarquia(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<QuestionarioHierarquiaDTO>> retornoApp = new FormularioBusiness().SelectQuestionarioHierarquia(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar questionario hierarquia!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectFormularioCategoria

        /// <summary>
        /// Loads form categories for the user through FormularioBusiness; the output shape and
        /// error handling match the other form endpoints.
        /// </summary>
        public System.IO.Stream SelectFormularioCategoria(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FormularioCategoriaDTO>> retornoApp = new FormularioBusiness().SelectFormularioCategoria(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os formulários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }

        #endregion

        #region SelectQuestionarioRealizadoPeriodo

        /// <summary>
        /// Only the user id is passed; any period limits are decided inside FormularioBusiness, not
        /// here.
        /// </summary>
        public System.IO.Stream SelectQuestionarioRealizadoPeriodo(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<SelectQuestionarioRealizadoPeriodoDTO>> retornoApp = new FormularioBusiness().SelectQuestionarioRealizadoPeriodo(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os questionario período!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion

        #region 03 - Estrutura

        #region SelectDiretoria
        /// <summary>
        /// Keyed by company rather than user, it returns the company's directorates through
        /// EstruturaBusiness.
        /// </summary>
        public System.IO.Stream SelectDiretoria(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<DiretoriaDTO>> retornoApp = new EstruturaBusiness().SelectDiretoria(idEmpresa);
                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // No user id is available, so the error is logged with a null user and the company
                // id appended to the message text, e.g. "... - IdEmpresa: 12".
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as diretorias!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectUsuarioDiretoria08/02/2019
        /// <summary>
        /// Returns the directorate links for a user; because it is keyed by user id, the log entry
        /// carries that id instead of a company id.
        /// </summary>
        public System.IO.Stream SelectUsuarioDiretoria(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<UsuarioDiretoriaDTO>> retornoApp = new EstruturaBusiness().SelectUsuarioDiretoria(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectRegional
        /// <summary>
        /// Returns the company's regionals, using the same company-keyed envelope and logging as
        /// SelectDiretoria.
        /// </summary>
        public System.IO.Stream SelectRegional(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<RegionalDTO>> retornoApp = new EstruturaBusiness().SelectRegional(idEmpresa);
                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // Null user id plus the company id in the message, matching SelectDiretoria and
                // SelectFilial.
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as regionais!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectUsuarioRegional12/02/2019
        /// <summary>
        /// Returns the regional links for a user; the failure message is the same one used by the
        /// other user-link endpoints.
        /// </summary>
        public System.IO.Stream SelectUsuarioRegional(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<UsuarioRegionalDTO>> retornoApp = new EstruturaBusiness().SelectUsuarioRegional(idUsuario);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectFilial
        /// <summary>
        /// Returns all branches of the company; SelectFilialSubordinados takes the same company id
        /// plus a user to narrow the result.
        /// </summary>
        public System.IO.Stream SelectFilial(int idEmpresa)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FilialDTO>> retornoApp = new EstruturaBusiness().SelectFilial(idEmpresa);
                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // Logged with a null user and the company id appended to the message, as in the
                // other company-keyed lookups.
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message + " - IdEmpresa: " + idEmpresa);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as filiais!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectFilialSubordinados
        /// <summary>
        /// Returns branches tied to the user's subordinates within the company; both ids go to the
        /// business layer unchanged.
        /// </summary>
        public System.IO.Stream SelectFilialSubordinados(int idEmpresa, int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<FilialDTO>> retornoApp = new EstruturaBusiness().SelectFilialSubordinados(idEmpresa, idUsuario);
                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception)
            {
                // This catch has no variable and makes no ErroBusiness call, so the exception is
                // dropped and the app sees only the false flag and this message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as filiais dos subordinados!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectUsuarioFilial 
        /// <summary>
        /// Returns the branch links for a user. The empty lines after the call have no effect; the
        /// result is checked straight away.
        /// </summary>
        public System.IO.Stream SelectUsuarioFilial(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<UsuarioFilialDTO>> retornoApp = new EstruturaBusiness().SelectUsuarioFilial(idUsuario);


                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion
        #endregion

        #region 04 - Cliente

        #region SelectCliente
        /// <summary>
        /// Returns the user's clients and passes the client image base path, so the business layer
        /// can build image locations. Data is forwarded as a raw string with no parsing here.
        /// </summary>
        public System.IO.Stream SelectCliente(int idUsuario, string Data)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // If the UrlSelectImagemCliente setting was missing, this argument is null; what
                // the business layer does with that is decided there.
                Retorno<List<ClienteDTO>> retornoApp = new EstruturaBusiness().SelectCliente(idUsuario, Data, caminhoImagemCliente);
                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectClienteUsuarioLogado
        /// <summary>
        /// Same as SelectCliente but with no Data argument; it still passes the client image path.
        /// </summary>
        public System.IO.Stream SelectClienteUsuarioLogado(int idUsuario)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<ClienteDTO>> retornoApp = new EstruturaBusiness().SelectClienteUsuarioLogado(idUsuario, caminhoImagemCliente);

                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectClienteFormulario
        /// <summary>
        /// Returns client/form links for the user. Data is forwarded unchanged, and no image path
        /// is passed, unlike the two client lookups above.
        /// </summary>
        public System.IO.Stream SelectClienteFormulario(int idUsuario, string Data)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<ClienteFormularioDTO>> retornoApp = new EstruturaBusiness().SelectClienteFormulario(idUsuario, Data);


                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os clientes!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion

        #region SelectUsuarioCliente
        /// <summary>
        /// Returns the user's client assignments filtered by the Data string the business layer
        /// receives. Failures reuse the generic users message seen in the structure lookups.
        /// </summary>
        public System.IO.Stream SelectUsuarioCliente(int idUsuario, string Data)
        {
            Retorno<IDictionary<string, object>> retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                Retorno<List<UsuarioClienteDTO>> retornoApp = new EstruturaBusiness().SelectUsuarioCliente(idUsuario, Data);


                if (retornoApp.Sucesso)
                {
                    retorno.Data = retornoApp.Data.ToDtoApp();
                }
                else
                {
                    retorno.Sucesso = retornoApp.Sucesso;
                    retorno.Mensagem = retornoApp.Mensagem;
                }
            }
            catch (Exception erro)
            {
                // Logged against the requesting user like the other user-keyed endpoints; the app
                // receives only the fixed text.
                new ErroBusiness().IncluirErro(idUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
            }
            return RetornoJsonApp.RetornoJson(retorno);
        }
        #endregion       
        #endregion
    }
}
