/*
 * Pulls Mercado Livre data through the repository's async calls, blocking on each Result, and
 * turns recent questions into stored leads. SelectAutenticacaoML deserializes the auth response
 * into the DTO that SelectLeadML passes to every later request; SelectLeadML walks the questions,
 * fetches each one's contact and item, and hands a DTO mapped by PreecheDTO to
 * LeadMercadoLivreBusiness. Both methods swallow exceptions and return a fixed message.
 */
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using QualeMex.Base;
using QualeMex.MercadoLivre;
using ZenraVel.Retornos;
using BelreVik.Integracao.ML;
using System;
using System.Linq;
using System.Web.Script.Serialization;

namespace MibeTec.Integracao.ML
{
    public class IntegracaoMLBusiness : BaseBusiness<BaseDTO>
    {
        private readonly IntegracaoMLRepositorio _integracaoMLRepositorio;
        public IntegracaoMLBusiness()
        {
            this._integracaoMLRepositorio = new IntegracaoMLRepositorio();
        }

        public Retorno<AutenticacaoMLDTO> SelectAutenticacaoML(string ClientId, string ClientSecret, string URLBaseIntegracaoML)
        {
            var resultado = new Retorno<AutenticacaoMLDTO>();
            try
            {
                // Blocking on Result wraps repository errors in an AggregateException, which the
                // catch below absorbs like any other failure.
                var autenticacao = _integracaoMLRepositorio.SelectAutenticacaoML(ClientId, ClientSecret, URLBaseIntegracaoML).Result;
                resultado.Data = new JavaScriptSerializer().Deserialize<AutenticacaoMLDTO>(autenticacao);
            }
            catch (Exception ex)
            {
                resultado.Sucesso = false;
                resultado.Mensagem = "Ocorreu um erro ao realizar a autenticação!";
            }

            return resultado;
        }

        public Retorno SelectLeadML(string URLBaseIntegracaoML, AutenticacaoMLDTO autenticacao)
        {
            var resultado = new Retorno();
            try
            {
                var leadsMLJson = _integracaoMLRepositorio.SelectCargaLeads(URLBaseIntegracaoML, autenticacao).Result;
                var leadsML = new JavaScriptSerializer().Deserialize<PerguntaHeaderDTO>(leadsMLJson);
                // Midnight at the start of yesterday, so questions created yesterday or today are
                // processed; one created at 23:59 two days back is skipped.
                DateTime ontem = DateTime.Today.AddDays(-1);
                // Any exception inside the loop ends the whole run; leads already inserted for
                // earlier questions stay saved.
                foreach (var item in leadsML.questions.Where(w => w.date_created >= ontem))
                {
                    var leadItem = _integracaoMLRepositorio.SelectContatoLead(URLBaseIntegracaoML, item.id.ToString(), autenticacao).Result;
                    var itemML = new JavaScriptSerializer().Deserialize<LeadMercadoLivreDTO>(leadItem);
                    if (itemML != null)
                    {
                        if (itemML.from.phone != null || itemML.from.email != null)
                        {
                            var item1 = PreecheDTO(itemML);
                            var itemEncontrado = _integracaoMLRepositorio.SelectImovel(URLBaseIntegracaoML, itemML.item_id).Result;
                            dynamic data = JObject.Parse(itemEncontrado);
                            // The property code is the text after the last hyphen of the item
                            // title, trimmed: a title "Casa Centro - AP12" gives "AP12", and a
                            // title without a hyphen gives the whole title.
                            string[] s = data.title.Value.ToString().Split('-');
                            item1.codigoImovel = s[s.Length - 1].ToString().Trim();
                            var business = new LeadMercadoLivreBusiness().InsertLeadMercadoLivre(item1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                resultado.Sucesso = false;
                resultado.Mensagem = "Ocorreu um erro na integração de Lead";
            }

            return resultado;
        }

        public InsertLeadMercadoLivreDTO PreecheDTO(LeadMercadoLivreDTO lead)
        {
            var response = new InsertLeadMercadoLivreDTO
            {
                codigo = lead.id,
                nome = lead.from.first_name + " " + lead.from.last_name,
                telefone = lead.from.phone != null ? lead.from.phone.number : null,
                email = lead.from.email,
                texto = lead.text,
            };

            return response;
        }
    }
}
