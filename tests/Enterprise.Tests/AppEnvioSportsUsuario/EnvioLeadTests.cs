/*
 * Runs the app's lead operations end to end in one test, in a fixed order, because every step
 * after the first insert uses the lead id read back from the database. The test seeds a company, a
 * user, two phases and an origin. Later it seeds a product bound to a city and an activity type.
 * Each call posts a body to the service, and the test checks both the JSON answer and the rows
 * read through a new context. Resends reuse the same body or GUID, and Single proves that no
 * second row was stored.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Leads from the app through ServiceAppEnvio: a new lead with its first responsible (a repeated
    /// one is refused), its phase, its products of interest (kept once, removed as a toggle), its
    /// activities (kept once per GUID, then concluded with a note) and the files of a lead and of
    /// a lead product.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioLeadTests
    {
        /// <summary>
        /// The fixture ties the class to the Servidor collection's shared instance. Nothing from it
        /// is kept, because every call goes through static helpers.
        /// </summary>
        public EnvioLeadTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Prefixes the operation name with the service path, so every request in this class
        /// reaches the same service. It returns the parsed JSON answer.
        /// </summary>
        static JObject Enviar(string operacao, object corpo)
        {
            return App.Post("ServiceAppEnvio.svc/" + operacao, corpo);
        }

        [Fact]
        public void LeadDoAppComFaseProdutosDeInteresseAtividadesEArquivos()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var fase = Cadastro.Salvar(new TipoFaseLead { Nome = "Novo" });
            var visita = Cadastro.Salvar(new TipoFaseLead { Nome = "Visita" });
            var origem = Cadastro.Salvar(new TipoOrigemLead { Nome = "App" });
            var nome = Cadastro.Unico("Lead ");
            var guid = Guid.NewGuid().ToString();
            // Everything in the lead body is fixed except its GUID. Calling it with the same GUID
            // models a resend. Calling it with a new GUID models a second lead carrying the same
            // name, email and phone.
            Func<string, JObject> lead = g => Enviar("InsertLead", new { Nome = nome, Email = "l@x.com", Telefone = "119", IdEmpresa = empresa.Id, IdUsuario = usuario.Id, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id, GUID = g });

            // The resend with the same GUID must still report success. The new GUID with the same
            // data must be refused with the duplicate-lead message.
            var incluido = lead(guid);
            var reenviado = lead(guid);
            var repetido = lead(Guid.NewGuid().ToString());

            Assert.True((bool)incluido["Sucesso"], (string)incluido["Mensagem"]);
            Assert.True((bool)reenviado["Sucesso"], (string)reenviado["Mensagem"]);
            App.Recusa(repetido, "Lead já cadastrado! Verifique com o seu gestor que ação tomar.");
            Lead salvo;
            using (var contexto = new SydeRo.Context())
            {
                // Single proves that only one lead exists for this unique name after three sends.
                // The sending user must be its only responsible.
                salvo = contexto.Lead.Single(l => l.Nome == nome);
                Assert.Equal(usuario.Id, contexto.ResponsavelLead.Single(r => r.IdLead == salvo.Id).IdResponsavel);
            }

            // Moves the lead to the second phase. The lead is then read again by id, so the check
            // sees the stored value rather than the earlier snapshot.
            var mudouFase = Enviar("UpdateFaseLead", new { IdUsuario = usuario.Id, IdLead = salvo.Id, IdTipoFaseLead = visita.Id });
            Assert.Equal("Fase alterada com sucesso!", (string)mudouFase["Mensagem"]);
            Assert.Equal(visita.Id, App.Ler<Lead>(salvo.Id).IdTipoFaseLead);
            // An id of zero names no lead, so the operation answers with its error message instead
            // of success.
            App.Recusa(Enviar("UpdateFaseLead", new { IdUsuario = usuario.Id, IdLead = 0, IdTipoFaseLead = visita.Id }), "Ocorreu um erro ao atualizar a fase do lead");

            // The product of interest needs a city, and the city needs a state, so they are
            // created in that order.
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Estado", UF = "ZZ" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "Cidade", IdEstado = estado.Id });
            var produto = Cadastro.Salvar(new ProdutoLead { Descricao = "Casa", Codigo = "C1", IdEmpresa = empresa.Id, IdCidade = cidade.Id });
            var interesse = Enviar("InsertLeadProdutoInteresse", new { IdUsuario = usuario.Id, IdLead = salvo.Id, IdProdutoLead = produto.Id });
            // The answer to this identical second interest is not checked. The Single below fails
            // if it added a row.
            Enviar("InsertLeadProdutoInteresse", new { IdUsuario = usuario.Id, IdLead = salvo.Id, IdProdutoLead = produto.Id });
            Assert.True((bool)interesse["Sucesso"], (string)interesse["Mensagem"]);
            int idInteresse;
            using (var contexto = new SydeRo.Context())
                idInteresse = contexto.LeadProdutoInteresse.Single(i => i.IdLead == salvo.Id).Id;
            // Removing keeps the row and only clears Ativo, which is why the interest can still be
            // read back by its id.
            Assert.Equal("O interesse foi removido com sucesso", (string)Enviar("RemoveLeadProdutoInteresse", new { IdLeadProdutoInteresse = idInteresse, IdUsuario = usuario.Id })["Mensagem"]);
            Assert.False(App.Ler<LeadProdutoInteresse>(idInteresse).Ativo);

            var tipo = Cadastro.Salvar(new TipoAtividadeLead { Nome = "Visita", Icone = "v.png" });
            var guidAtividade = Guid.NewGuid().ToString();
            // Both sends share one GUID, so only one activity row may exist. The schedule string
            // is parsed day first, as the date check after concluding confirms.
            Func<JObject> atividade = () => Enviar("InsertHistoricoLead", new { IdLead = salvo.Id, Descricao = "Visitar", IdTipoAtividadeLead = tipo.Id, DataAgendamento = "12/03/2026 10:00:00", IdUsuario = usuario.Id, GUID = guidAtividade });
            Assert.Equal("Atividade incluída com sucesso!", (string)atividade()["Mensagem"]);
            // The resend with the same GUID still reports success.
            Assert.True((bool)atividade()["Sucesso"]);
            int idAtividade;
            using (var contexto = new SydeRo.Context())
                idAtividade = contexto.HistoricoLead.Single(h => h.GUID == guidAtividade).Id;
            // Concluding appends the note to the description after a dash, e.g. Visitar and Gostou
            // give "Visitar - Gostou". It also sets the realization date and leaves the scheduled
            // date as sent.
            var concluida = Enviar("UpdateHistoricoLead", new { IdHistoricoLead = idAtividade, IdUsuario = usuario.Id, Observacao = "Gostou", Latitude = -23.5, Longitude = -46.6, GPS = true });
            Assert.Equal("Atividade concluída com sucesso!", (string)concluida["Mensagem"]);
            var historico = App.Ler<HistoricoLead>(idAtividade);
            Assert.Equal("Visitar - Gostou", historico.Descricao);
            Assert.Equal(new DateTime(2026, 3, 12, 10, 0, 0), historico.DataAgendamento);
            Assert.NotNull(historico.DataRealizacao);

            var guidArquivo = Guid.NewGuid().ToString();
            var guidArquivoProduto = Guid.NewGuid().ToString();
            // The base64 image content is sent under a PDF name. The stored name is the GUID, an
            // underscore and the sent name, so a GUID g with proposta.pdf gives g_proposta.pdf.
            var arquivo = Enviar("InsertLeadArquivo", new { IdLead = salvo.Id, IdUsuario = usuario.Id, GUID = guidArquivo, Nome = "proposta.pdf", Arquivo = App.Png });
            var arquivoProduto = Enviar("InsertProdutoLeadArquivo", new { IdProdutoLead = produto.Id, IdUsuario = usuario.Id, GUID = guidArquivoProduto, Nome = "planta.png", Arquivo = App.Png });
            Assert.True((bool)arquivo["Sucesso"], (string)arquivo["Mensagem"]);
            Assert.True((bool)arquivoProduto["Sucesso"], (string)arquivoProduto["Mensagem"]);
            // This resend has the same GUID but another name and no user, and it still answers the
            // saved message. The Single below shows that it neither added a row nor renamed the
            // stored file.
            Assert.Equal("Arquivo salvo com sucesso!", (string)Enviar("InsertLeadArquivo", new { IdLead = salvo.Id, GUID = guidArquivo, Nome = "x", Arquivo = App.Png })["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal(guidArquivo + "_proposta.pdf", contexto.LeadArquivo.Single(a => a.IdLead == salvo.Id).Arquivo);
                Assert.Equal(guidArquivoProduto + "_planta.png", contexto.ProdutoLeadArquivo.Single(a => a.IdProdutoLead == produto.Id).Arquivo);
            }
            // The file path is the UrlInsertArquivos setting joined to the stored name by plain
            // concatenation.
            Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertArquivos"] + guidArquivo + "_proposta.pdf"));
        }
    }
}
