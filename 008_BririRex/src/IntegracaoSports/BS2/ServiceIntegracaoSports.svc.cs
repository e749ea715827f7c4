/*
 * Connects service callers to the BS2 boleto business operations, supplying credentials and
 * endpoint URLs read from appSettings. SelectAutenticacaoBS2 builds an AutenticacaoBS2DTO from the
 * stored user, password and key and asks the business layer to authenticate. GerarBoletoBS2,
 * ObterBoletos and ImprimirBoletos each call it first and pass its Data, along with their own URL,
 * to their business call. BaixaBoletoBS2 skips that step and hands the raw credentials and base
 * URL to SelectBoletosEmAberto. Every method returns a Retorno, copying Data on success or Sucesso
 * and Mensagem on failure, and turns exceptions into Sucesso false with a fixed message.
 */
using Newtonsoft.Json.Linq;
using MibeTec.Erros;
using MibeTec.IntegracaoSportsBusiness.BS2;
using QualeMex.IntegracaoSports.BS2;
using ZenraVel.Retornos;
using System;
using System.Configuration;



namespace BririRex.IntegracaoSports.BS2
{
    public class ServiceIntegracaoSports : IServiceIntegracaoSports
    {

        /// <summary>
        /// Credential and URL fields are set only in the constructor and never changed; a missing
        /// appSettings key leaves the field null.
        /// </summary>
        private string UsuarioIntegracaoBS2;
        private string SenhaIntegracaoBS2;
        private string KeyAuthorizationBS2;
        private string URLBaseBS2;
        private string URLBaseIntegracaoBS2;
        private string URLBaseIntegracaoBoletoBS2;
        private string URLBaseIntegracaoObterBoletoBS2;
        private string URLBaseIntegracaoImprimirBoletoBS2;

        public ServiceIntegracaoSports()
        {
            UsuarioIntegracaoBS2 = ConfigurationManager.AppSettings["UsuarioIntegracaoBS2"];
            SenhaIntegracaoBS2 = ConfigurationManager.AppSettings["SenhaIntegracaoBS2"];
            KeyAuthorizationBS2 = ConfigurationManager.AppSettings["KeyAuthorizationBS2"];
            URLBaseBS2 = ConfigurationManager.AppSettings["URLBaseBS2"];
            URLBaseIntegracaoBS2 = ConfigurationManager.AppSettings["URLBaseIntegracaoBS2"];
            URLBaseIntegracaoBoletoBS2 = ConfigurationManager.AppSettings["URLBaseIntegracaoBoletoBS2"];
            URLBaseIntegracaoObterBoletoBS2 = ConfigurationManager.AppSettings["URLBaseIntegracaoObterBoletoBS2"];
            URLBaseIntegracaoImprimirBoletoBS2 = ConfigurationManager.AppSettings["URLBaseIntegracaoImprimirBoletoBS2"];

        }

        #region Métodos

        /// <summary>
        /// The DTO is built before the try from field copies alone, so building it cannot throw;
        /// only the business call is guarded.
        /// </summary>
        public Retorno<RetornoAutenticacaoBS2DTO> SelectAutenticacaoBS2()
        {
            Retorno<RetornoAutenticacaoBS2DTO> r = new Retorno<RetornoAutenticacaoBS2DTO>();
            AutenticacaoBS2DTO autenticacao = new AutenticacaoBS2DTO();
            autenticacao.Usuario = UsuarioIntegracaoBS2;
            autenticacao.Senha = SenhaIntegracaoBS2;
            autenticacao.KeyAuthorization = KeyAuthorizationBS2;

            try
            {
                // Authentication targets URLBaseIntegracaoBS2, which is separate from the boleto,
                // query and print URLs.
                Retorno<RetornoAutenticacaoBS2DTO> retornoAutenticacaoBS2 = new IntegracaoSportsBusiness().SelectAutenticacaoBS2(autenticacao, URLBaseIntegracaoBS2);

                if (retornoAutenticacaoBS2.Sucesso)
                {
                    r.Data = retornoAutenticacaoBS2.Data;
                }
                else
                {
                    r.Sucesso = retornoAutenticacaoBS2.Sucesso;
                    r.Mensagem = retornoAutenticacaoBS2.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }

            return r;
        }


        /// <summary>
        /// The retornoVenda string is forwarded unchanged. The boleto DTO is passed exactly as
        /// constructed, with no fields set in this method.
        /// </summary>
        public Retorno<RetornoBoletoGeradoDTO> GerarBoletoBS2(string retornoVenda)
        {
            Retorno<RetornoBoletoGeradoDTO> r = new Retorno<RetornoBoletoGeradoDTO>();
            RetornoAutenticacaoBS2DTO retornoAutenticacaoBS2 = new RetornoAutenticacaoBS2DTO();
            DadosBoletoDTO dadosBoletoDTO = new DadosBoletoDTO();
            // Authentication runs outside the try. Because SelectAutenticacaoBS2 catches its own
            // exceptions, only its Data is kept here, and its Sucesso and Mensagem are not copied
            // into r.
            retornoAutenticacaoBS2 = SelectAutenticacaoBS2().Data;

            try
            {
                Retorno<RetornoBoletoGeradoDTO> boleto = new IntegracaoSportsBusiness().GerarBoletoBS2(retornoVenda, dadosBoletoDTO, URLBaseIntegracaoBoletoBS2, retornoAutenticacaoBS2);
                if (boleto.Sucesso)
                {
                    r.Data = boleto.Data;
                }
                else
                {
                    r.Sucesso = boleto.Sucesso;
                    r.Mensagem = boleto.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }

            return r;
        }

        public Retorno<ObterBoletoDTO> ObterBoletos(string numeroBoleto)
        {
            Retorno<ObterBoletoDTO> r = new Retorno<ObterBoletoDTO>();
            RetornoAutenticacaoBS2DTO retornoAutenticacaoBS2 = new RetornoAutenticacaoBS2DTO();
            retornoAutenticacaoBS2 = SelectAutenticacaoBS2().Data;

            try
            {
                // Each call authenticates again, and no token is cached between requests. The
                // boleto number goes to the query URL along with the fresh authentication Data.
                Retorno<ObterBoletoDTO> boleto = new IntegracaoSportsBusiness().ObterBoletos(retornoAutenticacaoBS2, URLBaseIntegracaoObterBoletoBS2, numeroBoleto);
                if (boleto.Sucesso)
                {
                    r.Data = boleto.Data;
                }
                else
                {
                    r.Sucesso = boleto.Sucesso;
                    r.Mensagem = boleto.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao realizar a geração do boleto";
            }

            return r;
        }

        /// <summary>
        /// Returns the byte array produced by the print call, placed in r.Data without conversion.
        /// </summary>
        public Retorno<byte[]> ImprimirBoletos(string numeroBoleto)
        {
            Retorno<byte[]> r = new Retorno<byte[]>();
            RetornoAutenticacaoBS2DTO retornoAutenticacaoBS2 = new RetornoAutenticacaoBS2DTO();
            retornoAutenticacaoBS2 = SelectAutenticacaoBS2().Data;

            try
            {
                Retorno<byte[]> boleto = new IntegracaoSportsBusiness().ImprimirBoletos(retornoAutenticacaoBS2, URLBaseIntegracaoImprimirBoletoBS2, numeroBoleto);
                if (boleto.Sucesso)
                {
                    r.Data = boleto.Data;
                }
                else
                {
                    r.Sucesso = boleto.Sucesso;
                    r.Mensagem = boleto.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                r.Mensagem = "Ocorreu um erro ao realizar a impressão do boleto";
            }

            return r;
        }


        /// <summary>
        /// No authentication result is used here. The business call receives URLBaseBS2 and the
        /// user, password and key as separate arguments.
        /// </summary>
        public Retorno BaixaBoletoBS2()
        {
            Retorno r = new Retorno();
            try
            {
                Retorno retornoBoletoBS2 = new IntegracaoSportsBusiness().SelectBoletosEmAberto(URLBaseBS2, UsuarioIntegracaoBS2, SenhaIntegracaoBS2, KeyAuthorizationBS2);
                if (retornoBoletoBS2.Sucesso)
                {
                    r.Data = retornoBoletoBS2.Data;
                }
                else
                {
                    r.Sucesso = retornoBoletoBS2.Sucesso;
                    r.Mensagem = retornoBoletoBS2.Mensagem;
                }
            }
            catch (Exception)
            {
                r.Sucesso = false;
                // This is the only failure text that marks this call; a business-level failure
                // passes its own message through instead.
                r.Mensagem = "Ocorreu um erro ao atualizar o status dos boletos";
            }

            return r;
        }
        #endregion
    }
}
