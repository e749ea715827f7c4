/*
 * Registers one listing whose title ends with a random code, and two questions on it: one with an
 * e-mail and phone, one with neither. The test gets a token and then runs SelectIntegracaoML
 * twice. Both runs must succeed, exactly one lead must exist for the question with contact
 * details, and none for the other, so the second run must not duplicate the lead.
 */
using System;
using System.Linq;
using BririRex.Integracao.ML;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// Mercado Livre leads (ServiceMercadoLivre over SOAP): the recent questions that carry a phone
    /// or an e-mail become leads with the property code from the listing's title, once each, and
    /// each new lead is handed to the lead filters (TriggerLeadMercadoLivre).
    /// </summary>
    [Collection("Servidor")]
    public class MercadoLivreTests
    {
        /// <summary>
        /// The fixture only ties the class to the shared server collection; nothing is kept from
        /// it.
        /// </summary>
        public MercadoLivreTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsPerguntasComContatoViramLeadsUmaVezCadaUma()
        {
            // "AP" plus four random digits serves as both the listing id suffix and the code at
            // the end of the title.
            string codigoImovel = "AP" + new Random().Next(1000, 9999);
            ApisExternas.Teste("URLBaseIntegracaoML", "items", new { id = "MLB" + codigoImovel, title = "Apartamento 3 quartos - " + codigoImovel });
            ApisExternas.Teste("URLBaseIntegracaoML", "questions", new { text = "Aceita financiamento?", item_id = "MLB" + codigoImovel, from = new { first_name = "Ana", last_name = codigoImovel, email = "ana@cliente.example", phone = new { number = "999990000", area_code = "11" } } });
            // This question has only a name, so it must not become a lead.
            ApisExternas.Teste("URLBaseIntegracaoML", "questions", new { text = "Ainda disponível?", item_id = "MLB" + codigoImovel, from = new { first_name = "Sem", last_name = "Contato" + codigoImovel } });
            var servico = Soap.Canal<IServiceMercadoLivre>("ServiceMercadoLivre.svc");

            // The token is requested before the runs; its result is asserted afterwards.
            var token = servico.SelectAutenticacao();
            var primeira = servico.SelectIntegracaoML();
            // The second run reads the same questions again, which is how the test checks that
            // each question becomes a lead only once.
            var segunda = servico.SelectIntegracaoML();

            Assert.True(token.Sucesso, token.Mensagem);
            // The token must start with "APP_USR-".
            Assert.StartsWith("APP_USR-", token.Data.access_token);
            Assert.True(primeira.Sucesso, primeira.Mensagem);
            Assert.True(segunda.Sucesso, segunda.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                // The lead name joins the first and last names with a space. Single throws if the
                // second run added a copy.
                var lead = contexto.LeadMercadoLivre.Single(l => l.nome == "Ana " + codigoImovel);
                // The property code is taken from the text after the last " - " in the title.
                Assert.Equal(codigoImovel, lead.codigoImovel);
                // Only the phone number is kept; the area code is not part of it.
                Assert.Equal("999990000", lead.telefone);
                Assert.Equal("ana@cliente.example", lead.email);
                Assert.Equal("Aceita financiamento?", lead.texto);
                Assert.NotNull(lead.DataAtualizacao);
                // The question without contact details leaves no lead under its joined name.
                Assert.False(contexto.LeadMercadoLivre.Any(l => l.nome == "Sem Contato" + codigoImovel));
            }
        }
    }
}
