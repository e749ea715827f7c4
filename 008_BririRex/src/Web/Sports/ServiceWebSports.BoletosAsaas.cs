/*
 * Exposes service operations that pass work to business classes and wrap each outcome in a Retorno
 * for the caller. The BS2 boleto operations (create, look up, cancel) each call AutenticacaoToken
 * first. That method builds credentials from the class's BS2 fields and URLBaseBS2. If it fails,
 * the operation stops and returns its message. If it succeeds, the token goes into the business
 * call, and the returned data goes back to the caller as JSON text. The Asaas operations pass the
 * business result through directly, with no try/catch. The other methods copy Data on success,
 * copy the flag and message on failure, and return a fixed or translated error text when an
 * exception escapes.
 */
using MibeTec.IntegracaoSportsBusiness.Asaas;
using MibeTec.IntegracaoSportsBusiness.BS2;
using MibeTec.Sports;
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
namespace BririRex.Web.Sports
{
    public partial class ServiceWebSports : IServiceWebSports
    {
        /// <summary>
        /// Saves a lesson objective through ObjetivoAulaBusiness. On success it passes through
        /// Data, Sucesso and Mensagem; on failure it passes through only Sucesso and Mensagem.
        /// </summary>
        public Retorno InsertUpdateObjetivoAula(ObjetivoAulaDTO ObjetivoAula)
        {
            Retorno Resultado = new Retorno();
            try
            {
                var result = new ObjetivoAulaBusiness().InsertUpdateObjetivoAula(ObjetivoAula);
                if (result.Sucesso == true)
                {
                    Resultado.Data = result.Data;
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
                else
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                // Reads ObjetivoAula.IdEmpresa and looks up the "txtOcorreuErro" term with user 0,
                // so a null argument throws again inside the catch and leaves the method.
                Resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, ObjetivoAula.IdEmpresa, "txtOcorreuErro");
            }
            return Resultado;
        }

        /// <summary>
        /// Asks the business layer for a BS2 token, using the class's stored user, password and
        /// authorization key against URLBaseBS2. On success only Data is copied, so Sucesso keeps
        /// the value a new Retorno starts with. The boleto methods below treat Sucesso == false as
        /// the signal to stop.
        /// </summary>
        public Retorno<RetornoAutenticacaoBS2DTO> AutenticacaoToken()
        {
            Retorno<RetornoAutenticacaoBS2DTO> resultado = new Retorno<RetornoAutenticacaoBS2DTO>();
            AutenticacaoBS2DTO autenticacao = new AutenticacaoBS2DTO();
            autenticacao.Usuario = UsuarioIntegracaoBS2;
            autenticacao.Senha = SenhaIntegracaoBS2;
            autenticacao.KeyAuthorization = KeyAuthorizationBS2;
            try
            {
                var resultadolistagem = new IntegracaoSportsBusiness().AutenticacaoToken(autenticacao, URLBaseBS2);
                if (resultadolistagem.Sucesso == true)
                {
                    resultado.Data = resultadolistagem.Data;
                }
                else
                {
                    resultado.Sucesso = resultadolistagem.Sucesso;
                    resultado.Mensagem = resultadolistagem.Mensagem;
                }
            }
            catch (Exception)
            {
                resultado.Sucesso = false;
                // Uses fixed text rather than a dictionary lookup, because this method has no user
                // or company to look up a term for.
                resultado.Mensagem = "Ocorreu um erro ao realizar a autenticação";
            }

            return resultado;
        }

        /// <summary>
        /// Creates a boleto at BS2. It gets a token through AutenticacaoToken, then passes that
        /// token, URLBaseBS2 and the caller's DadosBoletoDTO to the business layer. A token request
        /// is made on every call.
        /// </summary>
        public Retorno CriarBoleto(DadosBoletoDTO boleto)
        {
            Retorno Resultado = new Retorno();
            try
            {
                RetornoAutenticacaoBS2DTO Autenticar = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO NovoBoleto = new DadosBoletoDTO();
                var retornoAutenticacao = AutenticacaoToken();
                // An authentication failure returns at once with the authentication message, so no
                // boleto request is sent without a token.
                if (retornoAutenticacao.Sucesso == false)
                {
                    Resultado.Sucesso = false;
                    Resultado.Mensagem = retornoAutenticacao.Mensagem;
                    return Resultado;
                }
                Autenticar = retornoAutenticacao.Data;
                var result = new IntegracaoSportsBusiness().CriarBoleto(Autenticar, URLBaseBS2, boleto);
                if (result.Sucesso == true)
                {
                    Resultado.Data = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data); // as JSON text: SOAP can't carry a Json.NET object or a type it doesn't know
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
                else
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Ocorreu um erro";
            }
            return Resultado;
        }

        /// <summary>
        /// Looks up one boleto by its BS2 id. It follows the same authenticate-then-call sequence
        /// as CriarBoleto and returns the data as JSON text.
        /// </summary>
        public Retorno ObterBoletoPorId(string Id)
        {
            Retorno Resultado = new Retorno();
            try
            {
                RetornoAutenticacaoBS2DTO Autenticar = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO NovoBoleto = new DadosBoletoDTO();
                var retornoAutenticacao = AutenticacaoToken();
                if (retornoAutenticacao.Sucesso == false)
                {
                    Resultado.Sucesso = false;
                    Resultado.Mensagem = retornoAutenticacao.Mensagem;
                    return Resultado;
                }
                Autenticar = retornoAutenticacao.Data;
                var result = new IntegracaoSportsBusiness().ObterBoletoPorId(Autenticar, URLBaseBS2, Id);
                if (result.Sucesso == true)
                {
                    // Same conversion to JSON text as in CriarBoleto.
                    Resultado.Data = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data);
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
                else
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Ocorreu um erro ao salvar o tipo de exercício";
            }
            return Resultado;
        }

        /// <summary>
        /// Cancels a boleto at BS2 with the same sequence. The cancellation DTO is passed through
        /// unchanged, and the business result comes back as JSON text.
        /// </summary>
        public Retorno CancelarBoletoPorId(CancelamentoBoletoBS2DTO cancelamentoBoleto)
        {
            Retorno Resultado = new Retorno();
            try
            {
                RetornoAutenticacaoBS2DTO Autenticar = new RetornoAutenticacaoBS2DTO();
                DadosBoletoDTO NovoBoleto = new DadosBoletoDTO();
                var retornoAutenticacao = AutenticacaoToken();
                if (retornoAutenticacao.Sucesso == false)
                {
                    Resultado.Sucesso = false;
                    Resultado.Mensagem = retornoAutenticacao.Mensagem;
                    return Resultado;
                }
                Autenticar = retornoAutenticacao.Data;
                var result = new IntegracaoSportsBusiness().CancelarBoletoPorId(Autenticar, URLBaseBS2, cancelamentoBoleto);
                if (result.Sucesso == true)
                {
                    Resultado.Data = Newtonsoft.Json.JsonConvert.SerializeObject(result.Data);
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
                else
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Ocorreu um erro ao salvar o tipo de exercício";
            }
            return Resultado;
        }

        /// <summary>
        /// Issues an Asaas boleto for a sale. IdVenda arrives as text and is converted with
        /// int.Parse, so a null or non-numeric value throws before the business call. Nothing is
        /// caught here, so that exception, and any from the business layer, reaches the service
        /// caller.
        /// </summary>
        public Retorno EmissaoBoletoAsaas(int IdUsuario, int IdEmpresa, string IdVenda)
        {
            Retorno Resultado = new Retorno();
            return new IntegracaoSportsAsaasBusiness().EmissaoBoletoAsaas(IdUsuario, IdEmpresa, int.Parse(IdVenda));
        }


        /// <summary>
        /// Issues a standalone Asaas boleto with the given due date, amount and note. The business
        /// Retorno is returned as is, and exceptions are not caught.
        /// </summary>
        public Retorno EmissaoBoletoAvulsoAsaas(int IdUsuario, int IdEmpresa, int IdVenda, DateTime dataVencimento, decimal valor, string observacao)
        {
            Retorno Resultado = new Retorno();
            return new IntegracaoSportsAsaasBusiness().EmissaoBoletoAvulsoAsaas(IdUsuario, IdEmpresa, IdVenda, dataVencimento, valor, observacao);
        }

        public Retorno CancelarBoletoAsaas(int IdVenda, string CodigoBoleto)
        {
            Retorno Resultado = new Retorno();
            // The business method takes the boleto code first and the sale id second, which is the
            // reverse of this operation's parameter order.
            return new IntegracaoSportsAsaasBusiness().CancelarBoletoAsaas(CodigoBoleto, IdVenda);
        }

        /// <summary>
        /// Lists student categories for a company. On success only Data is copied; on failure the
        /// flag and message are copied. An exception returns the "txtOcorreuErro" term looked up
        /// for this user and company.
        /// </summary>
        public Retorno<List<CategoriaAlunoDTO>> SelectCategoriaAlunoPorIdEmpresa(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<CategoriaAlunoDTO>> Resultado = new Retorno<List<CategoriaAlunoDTO>>();
            try
            {
                var result = new CategoriaAlunoBusiness().SelectCategoriaAlunoPorIdEmpresa(IdUsuario, IdEmpresa);
                if (result.Sucesso)
                {
                    Resultado.Data = result.Data;
                }
                else
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return Resultado;
        }
    }
}
