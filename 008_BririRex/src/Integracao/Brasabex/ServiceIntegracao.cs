/*
 * Reads endpoints, credentials and API keys for several external integrations from the application
 * settings once per instance, then runs load and order steps through IntegracaoBusiness and the
 * process classes. Brasabex calls first get a token from SelectAutenticacaoBrasabex, while the
 * Dalvifen, Cyvilia and IS loads pass the URLs and keys directly. Each load method runs a fixed
 * sequence of steps and folds every step result into one local accumulator through
 * VerificaRetorno, so a failed step records its message and the later steps still run. An
 * exception thrown inside a sequence skips every remaining step. The order and status methods
 * return a Retorno and log exceptions through ErroBusiness before setting a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using MibeTec.Integracao.Brasabex;
using QualeMex.Integracao.Brasabex;
using ZenraVel.Retornos;
using MibeTec.Global;
using MibeTec.Erros;
using MibeTec.Integracao.Cyvilia;

namespace BririRex.Integracao.Brasabex
{
    public class ServiceIntegracao : IServiceIntegracao
    {
        /// <summary>
        /// Brasabex user, password and base URL: the first two build the authentication request and
        /// the URL is passed to every Brasabex call.
        /// </summary>
        string UsuarioIntegracaoBrasabex;
        string SenhaIntegracaoBrasabex;
        string URLBaseIntegracaoBrasabex;

        string UsuarioIntegracaoBrasabexSapiens;
        string SenhaIntegracaoBrasabexSapiens;
        string EncryptBaseIntegracaoBrasabexSapiens;
        string URLBaseIntegracaoBrasabexSapiens;
        /// <summary>
        /// Dalvifen base URL, key and hash are passed unchanged, as the same three arguments, to
        /// every Dalvifen load step.
        /// </summary>
        string URLBaseIntegracaoDalvifen;
        string Dalvifen_api_key;
        string Dalvifen_hashmasterfranqueado;
        /// <summary>
        /// The Cyvilia base URL and industry URL are passed with Cyvilia_api_key as one trio to
        /// each Cyvilia load, order and status call.
        /// </summary>
        string URLBaseIntegracaoCyvilia;
        string URLBaseIntegracaoCyviliaHML;
        string Cyvilia_api_key;
        string URLBaseIntegracaoCyviliaIndustria;
        string URLBaseIntegracaoCyviliaIndustriaHML;

        /// <summary>
        /// ConfigurationManager.AppSettings returns null for a missing key, so a missing setting
        /// shows up only later, when a call uses that value.
        /// </summary>
        public ServiceIntegracao()
        {
            UsuarioIntegracaoBrasabex = ConfigurationManager.AppSettings["UsuarioIntegracaoBrasabex"];
            SenhaIntegracaoBrasabex = ConfigurationManager.AppSettings["SenhaIntegracaoBrasabex"];
            URLBaseIntegracaoBrasabex = ConfigurationManager.AppSettings["URLBaseIntegracaoBrasabex"];

            UsuarioIntegracaoBrasabexSapiens = ConfigurationManager.AppSettings["UsuarioIntegracaoBrasabexSapiens"];
            SenhaIntegracaoBrasabexSapiens = ConfigurationManager.AppSettings["SenhaIntegracaoBrasabexSapiens"];
            EncryptBaseIntegracaoBrasabexSapiens = ConfigurationManager.AppSettings["EncryptBaseIntegracaoBrasabexSapiens"];
            URLBaseIntegracaoBrasabexSapiens = ConfigurationManager.AppSettings["URLBaseIntegracaoBrasabexSapiens"];

            URLBaseIntegracaoDalvifen = ConfigurationManager.AppSettings["URLBaseIntegracaoDalvifen"];
            Dalvifen_api_key = ConfigurationManager.AppSettings["Dalvifen_api_key"];
            Dalvifen_hashmasterfranqueado = ConfigurationManager.AppSettings["Dalvifen_hashmasterfranqueado"];

            URLBaseIntegracaoCyvilia = ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
            Cyvilia_api_key = ConfigurationManager.AppSettings["Cyvilia_api_key"];
            URLBaseIntegracaoCyviliaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];

            URLBaseIntegracaoCyviliaIndustria = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustria"];
            URLBaseIntegracaoCyviliaIndustriaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustriaHML"];
        }

        /// <summary>
        /// Sends the configured user and password to IntegracaoBusiness against the Brasabex base
        /// URL. On success only Data is copied and Sucesso and Mensagem keep their constructed
        /// values; on failure the flag and message are copied; an exception becomes Sucesso false
        /// with a fixed authentication message.
        /// </summary>
        public Retorno<AutenticacaoBrasabexDTO> SelectAutenticacaoBrasabex()
        {
            Retorno<AutenticacaoBrasabexDTO> retorno = new Retorno<AutenticacaoBrasabexDTO>();
           InsertAutenticacaoBrasabexDTO autenticacao = new InsertAutenticacaoBrasabexDTO();
            autenticacao.Usuario = UsuarioIntegracaoBrasabex;
            autenticacao.Senha = SenhaIntegracaoBrasabex;
            try
            {
                var resposta = new IntegracaoBusiness().SelectAutenticacaoBrasabex(autenticacao, URLBaseIntegracaoBrasabex);
                // The business layer's message is not carried over on success, only the token
                // data.
                if (resposta.Sucesso)
                    retorno.Data = resposta.Data;

                else
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                }
            }
            catch (System.Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }
            return retorno;
        }

        /// <summary>
        /// Runs seven Brasabex reads in a fixed order: users, clients, user-client links, products,
        /// product price tables, price tables and payment terms. Each step asks for a new
        /// authentication right before its call and passes that result's Data.
        /// </summary>
        public void SelectIntegracaoBrasabex()
        {

            
                Retorno<IDictionary<string, Object>> retorno = new Retorno<IDictionary<string, Object>>();
                try
                {
                    var retornoAux = new Retorno();

                    var autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectUsuarioBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    // VerificaRetorno writes only on failure, so retorno ends with the message of
                    // the last failed step. Example: if the client step fails with "A" and the
                    // price table step with "B", retorno ends with Sucesso false and Mensagem "B".
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectClienteBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectUsuarioClienteBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectProdutoBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectProdutoTabelaPrecoBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectTabelaPrecoBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                    autenticacao = SelectAutenticacaoBrasabex();
                    retornoAux = new IntegracaoBusiness().SelectCondicaoPagtoBrasabex(URLBaseIntegracaoBrasabex, autenticacao.Data);
                    VerificaRetorno(retornoAux, retorno);

                }
                catch (Exception ex)
                {

                    // Reached only when a step throws, which skips every step after it; a step
                    // that returns a failure does not land here.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao carregar os usuários!";
                }
            

        }

        /// <summary>
        /// Runs five Dalvifen loads in order (users, companies, schools, students, calendar), each
        /// with the same URL, key and hash and with no authentication call.
        /// </summary>
        public void CargasDalvifen()
        {
           

            Retorno<IDictionary<string, Object>> retorno = new Retorno<IDictionary<string, Object>>();
            try
            {
                var retornoAux = new Retorno();           


                retornoAux = new IntegracaoBusiness().CargaDalvifenUsuario(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaDalvifenEmpresa(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaDalvifenEscola(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaDalvifenAluno(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaDalvifenCalendario(URLBaseIntegracaoDalvifen, Dalvifen_api_key, Dalvifen_hashmasterfranqueado);
                VerificaRetorno(retornoAux, retorno);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro na carga!";
            }
            
        }

        /// <summary>
        /// Copies the flag and message only when the step failed; a success leaves resposta
        /// untouched, so once false it stays false for the rest of the run.
        /// </summary>
        public void VerificaRetorno(Retorno retorno, Retorno<IDictionary<string, Object>> resposta)
        {
            if (!retorno.Sucesso)
            {
                resposta.Sucesso = retorno.Sucesso;
                resposta.Mensagem = retorno.Mensagem;
            }
        }

        /// <summary>
        /// Authenticates, then passes the token to ProcessoIntegracao. The result counts as sent
        /// only when Sucesso is true and Data is not null; then its flag and message are copied.
        /// </summary>
        public Retorno InsertPedidoBrasabex()
        {
            Retorno retorno = new Retorno();
            try
            {
                var autenticacao = SelectAutenticacaoBrasabex();
                var resposta = new ProcessoIntegracao().Processo(autenticacao.Data);
                if (resposta.Sucesso && resposta.Data != null)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;
                    
                }
                else
                {
                    // Covers a failed result and a successful one with null Data alike. This
                    // branch reports by email with the process message, and retorno keeps its
                    // constructed values.
                    new EmailBusiness().SendEmailErroIntegracaoBrasabex(7, resposta.Mensagem, "Erro no envio - Drarora", "Erro no envio - Drarora");
                }
            }
            catch (Exception ex)
            {
                // The stack trace and message go to ErroBusiness before the fixed order-sending
                // message is set.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);                
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao enviar pedido";
            }
            return retorno;
        }

        /// <summary>
        /// BulkCargaCyvilia runs after payment types, products and clients have loaded. The client
        /// portfolio bulk step runs only after users and portfolios load, which suggests each bulk
        /// step needs the loads before it. A failed step still lets the next ones run.
        /// </summary>
        public void CargasCyvilia()
        {


            Retorno<IDictionary<string, Object>> retorno = new Retorno<IDictionary<string, Object>>();
            try
            {
                var retornoAux = new Retorno();


                // The three Cyvilia loads before the first bulk step each get the base URL, the
                // industry URL and the key.
                retornoAux = new IntegracaoBusiness().CargaCyviliaTipoPagamento(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaCyviliaProduto(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaCyviliaCliente(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                VerificaRetorno(retornoAux, retorno);

                // Both bulk steps take no arguments, unlike the loads around them.
                retornoAux = new IntegracaoBusiness().BulkCargaCyvilia();
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaCyviliaUsuarios(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().CargaCyviliaCarteiraCliente(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                VerificaRetorno(retornoAux, retorno);

                retornoAux = new IntegracaoBusiness().BulkCargaCarteiraClienteCyvilia();
                VerificaRetorno(retornoAux, retorno);

            }
            catch (Exception ex)
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro na carga!";
            }

        }


        /// <summary>
        /// Calls ProcessoIntegracaoCyvilia with the URLs and key directly, with no authentication
        /// step first. Exceptions are logged through ErroBusiness and become a fixed order-sending
        /// message.
        /// </summary>
        public Retorno InsertPedidoCyvilia()
        {
            Retorno retorno = new Retorno();
            try
            {
                var resposta = new ProcessoIntegracaoCyvilia().Processo(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key, 0);
                if (!resposta.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = resposta.Mensagem;
                }
                // With Sucesso false, retorno is marked failed with the process message; with Data
                // null it keeps its defaults. No email or log is written, unlike the Brasabex order path.
                if (resposta.Sucesso && resposta.Data != null)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;

                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao enviar pedido";
            }
            return retorno;
        }

        /// <summary>
        /// Same result handling as InsertPedidoCyvilia, using ProcessoAtualizaStatusPedidoCyvilia.
        /// A failure copies the flag and message, a success with Data copies them too, and a
        /// success with null Data leaves retorno as constructed. The exception text is the same
        /// order-sending message.
        /// </summary>
        public Retorno AtualizaStatusPedidoCyvilia()
        {
            Retorno retorno = new Retorno();
            try
            {
                var resposta = new ProcessoAtualizaStatusPedidoCyvilia().Processo(URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key);
                if (!resposta.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = resposta.Mensagem;
                }
                if (resposta.Sucesso && resposta.Data != null)
                {
                    retorno.Sucesso = resposta.Sucesso;
                    retorno.Mensagem = resposta.Mensagem;

                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao enviar pedido";
            }
            return retorno;
        }


        /// <summary>
        /// A single IS agenda load that takes no settings, with the same fold through
        /// VerificaRetorno and the same catch as the other loads.
        /// </summary>
        public void CargasIS()
        {
            Retorno<IDictionary<string, Object>> retorno = new Retorno<IDictionary<string, Object>>();
            try
            {
                var retornoAux = new Retorno();
                retornoAux = new IntegracaoBusiness().CargaAgendaIS();
                VerificaRetorno(retornoAux, retorno);

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro na carga!";
            }

        }
    }
}
