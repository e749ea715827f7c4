/*
 * Wraps a repository that calls the BS2 slip (boleto) HTTP API, plus a database context holding
 * sports sales, behind methods that each return a Retorno. Each public method calls the
 * repository, blocks on the task with .Result, and parses the JSON reply into a DTO or JObject.
 * Any exception is turned into a Retorno with Sucesso false and a fixed Portuguese message instead
 * of propagating. The batch refresh ties these together: it authenticates, fetches each open
 * slip's current state from BS2, and writes the matching payment status onto the sale whose Boleto
 * field holds that slip's id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.IntegracaoSports.BS2;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;

namespace MibeTec.IntegracaoSportsBusiness.BS2
{
    public class IntegracaoSportsBusiness : Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        #region Vairável
        /// <summary>
        /// Both repositories are created in the constructor, so each business instance holds its
        /// own pair and nothing is shared between instances.
        /// </summary>
        private readonly IntegracaoSportsRepositorio _integracaoSportsRepositorio;
        private readonly EscolaRepositorio _escolaRepositorio;


        #endregion

        #region Construtor
        public IntegracaoSportsBusiness()
        {
            _integracaoSportsRepositorio = new IntegracaoSportsRepositorio();
            _escolaRepositorio = new EscolaRepositorio();
        }
        #endregion

        #region Autenticação

        public Retorno<RetornoAutenticacaoBS2DTO> SelectAutenticacaoBS2(AutenticacaoBS2DTO autenticacao, string URLBase)
        {
            Retorno<RetornoAutenticacaoBS2DTO> retorno = new Retorno<RetornoAutenticacaoBS2DTO>();
            try
            {
                // Blocking on .Result wraps a failed request in an AggregateException, which the
                // catch below handles the same as a deserialization error. On success only Data is
                // set, so Sucesso keeps whatever value a new Retorno starts with.
                string retornoRepositorio = _integracaoSportsRepositorio.SelectAutenticacaoBS2(autenticacao, URLBase).Result;

                retorno.Data = new JavaScriptSerializer().Deserialize<RetornoAutenticacaoBS2DTO>(retornoRepositorio);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação!";
            }

            return retorno;
        }

        #endregion

        #region GerarBoleto

        public Retorno<RetornoBoletoGeradoDTO> GerarBoletoBS2(string retornoVenda, DadosBoletoDTO boleto, string URLBase, RetornoAutenticacaoBS2DTO autenticacao)
        {
            Retorno<RetornoBoletoGeradoDTO> retorno = new Retorno<RetornoBoletoGeradoDTO>();
            // The boleto argument is replaced here by data rebuilt from the sale id. The call sits
            // outside the try, so a non-numeric id or a missing sale throws to the caller rather
            // than coming back as a failed Retorno.
            boleto = PreencherBoleto(retornoVenda);

            try
            {
                var retornoRepositorio = _integracaoSportsRepositorio.GerarBoletoBS2(boleto, URLBase, autenticacao).Result;

                // The outcome rests only on whether the reply deserializes. A reply that parses
                // but describes an API error still reaches the success message below.
                retorno.Data = JsonConvert.DeserializeObject<RetornoBoletoGeradoDTO>(retornoRepositorio);
                try
                {                    
                    retorno.Mensagem = "A Integração foi realizada com sucesso!";
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao realizar o boleto!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao enviar ao gerar o boleto!";
            }

            return retorno;
        }

        private DadosBoletoDTO PreencherBoleto(string retornoVenda)
        {
            SydeRo.Context context = new SydeRo.Context();

            DadosBoletoDTO retorno = new DadosBoletoDTO();
            // retornoVenda must be a plain integer string. For example, "42" selects sale 42 and
            // becomes seuNumero "42". If no sale has that id, venda is null and the first
            // assignment below throws NullReferenceException.
            int idVenda = int.Parse(retornoVenda);
            var venda = context.VendaSports.Where(w => w.Id == idVenda).FirstOrDefault();

            retorno.seuNumero = venda.Id.ToString();
            // The quoted colons force a literal ':' as the time separator whatever the current
            // culture's separator is.
            retorno.vencimento = venda.DataVencimento.ToString("yyyy-MM-dd HH':'mm':'ss");
            retorno.valor = venda.ValorTotal;
            // Only seuNumero, vencimento and valor come from the sale. The whole customer block is
            // filled with fixed literal values.
            retorno.cliente.telefone = "11900000000";
            retorno.cliente.email = "contato@empresa.example";
            retorno.cliente.tipo = "juridica";
            retorno.cliente.documento = "00000000000000";
            retorno.cliente.nome = "Empresa Exemplo Ltda";
            retorno.cliente.endereco.logradouro = "Rua Exemplo";
            retorno.cliente.endereco.numero = "100";
            retorno.cliente.endereco.complemento = "sala 1";
            retorno.cliente.endereco.cep = "00000000";
            retorno.cliente.endereco.bairro = "Centro";
            retorno.cliente.endereco.cidade = "Cidade Exemplo";
            retorno.cliente.endereco.estado = "SP";

            return retorno;
        }
        #endregion

        #region Atualizar Boletos do dia
        public Retorno SelectBoletosEmAberto(string URLBase, string UsuarioIntegracaoBS2, string SenhaIntegracaoBS2, string KeyAuthorizationBS2)
        {
            Retorno retorno = new Retorno();

            try
            {
                List<EscolaDTO> listaEscolas = new List<EscolaDTO>();
                // new int[1] is a one-element array holding 0. Any exception from this lookup goes
                // to the outer catch and ends the whole run.
                listaEscolas = _escolaRepositorio.SelectEscola(28, new int[1], "");
                foreach (var escola in listaEscolas)
                {
                    // The open-slip query takes no school argument, so the same list is fetched
                    // and walked once per school. For example, 3 schools and 5 open slips give 15
                    // authentications and 15 status updates.
                    var listaBoletos = _integracaoSportsRepositorio.SelectBoletosEmAberto();
                    foreach (var boleto in listaBoletos)
                    {
                        AutenticacaoBS2DTO autenticacao = new AutenticacaoBS2DTO();
                        autenticacao.Usuario = UsuarioIntegracaoBS2;
                        autenticacao.Senha = SenhaIntegracaoBS2;
                        autenticacao.KeyAuthorization = KeyAuthorizationBS2;

                        // A fresh token is requested for every slip. SelectAutenticacaoBS2 never
                        // throws, so a failed login shows up only through Sucesso and the loop
                        // moves on to the next slip.
                        var retornoAutenticacao = SelectAutenticacaoBS2(autenticacao, URLBase);

                        if (retornoAutenticacao.Sucesso)
                        {
                            try
                            {
                                // This uses ObterBoletosPorId, which takes the token DTO first and
                                // the slip's Boleto value as the id. The public ObterBoletoPorId
                                // method further down calls a different repository method.
                                var retornoRepositorio = _integracaoSportsRepositorio.ObterBoletosPorId(retornoAutenticacao.Data, URLBase, boleto.Boleto).Result;
                                var retornoObter = JsonConvert.DeserializeObject<item>(retornoRepositorio);

                                // Exceptions from AtualizaStatusBoleto, such as a missing sale or
                                // a failed SaveChanges, land in the catch just below. They mark
                                // this slip as failed without stopping the remaining slips.
                                var saveBoleto = AtualizaStatusBoleto(retornoObter);

                                // Once a slip fails, the result stays failed and later successes
                                // do not overwrite it.
                                if (saveBoleto.Sucesso)
                                {
                                    if (retorno.Sucesso)
                                    {
                                        retorno.Sucesso = saveBoleto.Sucesso;
                                        retorno.Mensagem = "Boleto atualizado com sucesso!";
                                    }
                                }
                                else
                                {
                                    retorno.Sucesso = saveBoleto.Sucesso;
                                    retorno.Mensagem = "Ocorreu um erro ao atualizar o boleto!";
                                }
                            }
                            catch (Exception)
                            {
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Ocorreu um erro ao atualizar o boleto!";
                            }
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Ocorreu um erro ao atualizar os boletos!";
                        }
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar os boletos!";
            }

            return retorno;
        }

        private Retorno AtualizaStatusBoleto(item boleto)
        {
            Retorno retorno = new Retorno();

            using (SydeRo.Context context = new SydeRo.Context())
            {
                // The sale is the one whose Boleto holds the slip's id (AtualizaBoleto stores it). A
                // null venda makes the assignments below throw.
                var venda = context.VendaSports.Where(f => f.Boleto == boleto.id).FirstOrDefault();
                // Statuses 1 and 2 stamp DataAtualizacao with the current time. Status 3 records
                // the slip's cancellation date and a fixed reason, and leaves DataAtualizacao
                // alone. Every other value, including unknown ones, takes the fallback status and
                // uses the slip's payment date as DataAtualizacao.
                switch (boleto.status)
                {
                    case 1:
                        venda.IdStatusPagamento = 8503;
                        // Converting a DateTime returns that same value, so the pt-br format
                        // provider does not change it.
                        venda.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        break;
                    case 2:
                        venda.IdStatusPagamento = 8501;
                        venda.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        break;
                    case 3:
                        venda.IdStatusPagamento = 8502;
                        venda.DataCancelamento = Convert.ToDateTime(boleto.cancelamento);
                        venda.MotivoCancelamento = "Cancelado automaticamente pela integração com o BS2";
                        break;
                    default:
                        venda.IdStatusPagamento = 8500;
                        venda.DataAtualizacao = Convert.ToDateTime(boleto.pagamento);
                        break;
                }

                // The message and Sucesso true are set only after SaveChanges returns, so this
                // method never reports failure itself. Any error surfaces as an exception to the
                // caller.
                context.SaveChanges();
                retorno.Sucesso = true;
                retorno.Mensagem = "Aluno alterado com sucesso!";
            }

            return retorno;
        }
        #endregion

        #region AutenticacaoBoleto

        public Retorno<RetornoAutenticacaoBS2DTO> AutenticacaoToken(AutenticacaoBS2DTO autenticacao, string URLBase)
        {
            Retorno<RetornoAutenticacaoBS2DTO> retorno = new Retorno<RetornoAutenticacaoBS2DTO>();
            try
            {
                // This method has the same shape as SelectAutenticacaoBS2 but goes through the
                // repository's AutenticacaoToken request. The result is deserialized into the same
                // DTO.
                string retornoRepositorio = _integracaoSportsRepositorio.AutenticacaoToken(autenticacao, URLBase).Result;

                retorno.Data = new JavaScriptSerializer().Deserialize<RetornoAutenticacaoBS2DTO>(retornoRepositorio);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação!";
            }

            return retorno;
        }
        #endregion

        #region CriarBoleto

        public Retorno CriarBoleto(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, DadosBoletoDTO boleto)
        {
            Retorno retorno = new Retorno();
            try
            {
                var retornoRepositorio = _integracaoSportsRepositorio.CriarBoleto(boleto, URLBase, autenticacao).Result;

                // Errors are expected as a JSON array whose first element has a descricao field.
                // Because an array reply starts with '[', the word can never sit at index 0. Any
                // occurrence after the first character routes here, and if the body is not then an
                // array, JArray.Parse throws and the generic catch message is returned.
                if (retornoRepositorio.IndexOf("descricao") > 0)
                {
                    retorno.Mensagem = JArray.Parse(retornoRepositorio.ToString())[0]["descricao"].ToString();
                    retorno.Sucesso = false;
                }
                else
                {
                    JObject obj = JObject.Parse(retornoRepositorio.ToString());
                    retorno.Data = obj;
                    // For a reply such as {"id": 123}, the message becomes "Boleto criado com
                    // sucesso! Id:123". If there is no id property, the cast yields null, ToString
                    // throws, and the catch replaces the result.
                    retorno.Mensagem = "Boleto criado com sucesso! Id:" + ((Newtonsoft.Json.Linq.JValue)obj["id"]).ToString();
                    retorno.Sucesso = true;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o boleto!";
            }

            return retorno;
        }
        #endregion

        #region ObterBoletosPorId

        public Retorno ObterBoletoPorId(RetornoAutenticacaoBS2DTO autenticacao, string URLBase,string Id)
        {
            Retorno retorno = new Retorno();
            try
            {
                var retornoRepositorio = _integracaoSportsRepositorio.ObterBoletoPorId(Id, URLBase, autenticacao).Result;

                JObject obj = JObject.Parse(retornoRepositorio.ToString());
                // The "item" property is serialized back to text and then read with
                // JavaScriptSerializer into the DTO. A reply without "item" throws on the null
                // token and ends in the catch.
                var boleto = new JavaScriptSerializer().Deserialize<RetornoBoletoGeradoDTO>(((Newtonsoft.Json.Linq.JToken)obj["item"]).ToString());

                retorno.Data = boleto;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o boleto!";
            }

            return retorno;
        }
        #endregion

        #region CancelarBoletoPorId

        public Retorno CancelarBoletoPorId(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, CancelamentoBoletoBS2DTO cancelamentoBoleto)
        {
            Retorno retorno = new Retorno();
            try
            {
                var retornoRepositorio = _integracaoSportsRepositorio.CancelarBoletoPorId(cancelamentoBoleto,URLBase, autenticacao).Result;

                // This uses the same error test as CriarBoleto: a descricao anywhere past the
                // first character is read as an error array.
                if (retornoRepositorio.IndexOf("descricao") > 0)
                {
                    retorno.Mensagem = JArray.Parse(retornoRepositorio.ToString())[0]["descricao"].ToString();
                    retorno.Sucesso = false;
                }
                else
                {
                    JObject obj = JObject.Parse(retornoRepositorio.ToString());
                    retorno.Data = obj;
                    // Success is confirmed by the cancellation request's solicitacaoId, not the
                    // slip id. A missing solicitacaoId throws and is reported through the generic
                    // message.
                    retorno.Mensagem = "Boleto cancelado com sucesso! Id:" + ((Newtonsoft.Json.Linq.JValue)obj["solicitacaoId"]).ToString();
                    retorno.Sucesso = true;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o boleto!";
            }


            return retorno;
        }
        #endregion

        #region Imprimir/Baixar Boleto

        public Retorno<byte[]> ImprimirBoletos(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, string numeroBoleto)
        {
            Retorno<byte[]> retorno = new Retorno<byte[]>();

            try
            {
                // The repository returns the bytes directly, with no task to wait on. Whatever it
                // returns is placed in Data without parsing or checks.
                retorno.Data = _integracaoSportsRepositorio.ImprimirBoletos(autenticacao, URLBase, numeroBoleto);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o boleto!";
            }

            return retorno;
        }
        #endregion

        #region ObterBoletos

        public Retorno<ObterBoletoDTO> ObterBoletos(RetornoAutenticacaoBS2DTO autenticacao, string URLBase, string numeroBoleto)
        {
            Retorno<ObterBoletoDTO> retorno = new Retorno<ObterBoletoDTO>();
            try
            {
                var retornoRepositorio = _integracaoSportsRepositorio.ObterBoletos(autenticacao, URLBase, numeroBoleto).Result;

                // The raw reply is deserialized straight into ObterBoletoDTO. A body whose shape
                // does not fit the DTO throws, and the catch reports the generic slip error.
                retorno.Data = new JavaScriptSerializer().Deserialize<ObterBoletoDTO>(retornoRepositorio);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar o boleto!";
            }


            return retorno;
        }
        #endregion
    }
}
