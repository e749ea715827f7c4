/*
 * Holds two tests of help reads. The first saves a subject with two questions, finds that subject
 * among all those returned for a user and checks the nested ListaDuvidasFrequentes in the order
 * the questions were saved. The second saves a ticket, one history entry and one attachment for a
 * new user, then reads each back through SelectChamados, SelectChamadoHistorico and
 * SelectChamadoAnexo.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Help in the app: the frequent questions by subject (DuvidasFrequentesBusiness) and the
    /// user's support tickets with their history and attachments (ChamadoBusiness,
    /// ChamadoHistoricoBusiness, ChamadoAnexoBusiness), with their repositories and procedures.
    /// </summary>
    [Collection("Servidor")]
    public class AjudaTests
    {
        public AjudaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsDuvidasFrequentesPorAssunto()
        {
            // Cadastro.Unico gives the subject a distinct text, so the Single lookup below can
            // match this row by text alone.
            var assunto = Cadastro.Salvar(new AssuntoDuvidasFrequentes { Assunto = Cadastro.Unico("Agenda ") });
            Cadastro.Salvar(new DuvidasFrequentes { Titulo = "Como agendar?", Descricao = "Abra a agenda", IdTipoArea = 801, IdAssuntoDuvidasFrequentes = assunto.Id });
            Cadastro.Salvar(new DuvidasFrequentes { Titulo = "Como cancelar?", Descricao = "Use o menu", IdTipoArea = 801, IdAssuntoDuvidasFrequentes = assunto.Id });

            // The subject is not tied to the user's company, so the list may hold other subjects.
            // The test therefore searches it by subject text instead of expecting one entry.
            var lido = App.Lista("SelectDuvidasFrequentes?IdUsuario=" + App.UsuarioComCargo(out _).Id).Single(a => (string)a["Assunto"] == assunto.Assunto);

            var duvidas = (JArray)lido["ListaDuvidasFrequentes"];
            Assert.Equal(new[] { "Como agendar?", "Como cancelar?" }, duvidas.Select(d => (string)d["Titulo"]));
            // duvidas[0] is the first question saved, which relies on the list keeping that order.
            Assert.Equal("Abra a agenda", (string)duvidas[0]["Descricao"]);
        }

        [Fact]
        public void TrazOsChamadosDoUsuarioComHistoricoEAnexos()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var guid = Guid.NewGuid().ToString();
            var envio = new DateTime(2024, 3, 5, 14, 30, 0);
            var chamado = Cadastro.Salvar(new Chamado { IdUsuario = usuario.Id, IdEmpresa = cargo.IdEmpresa, Descricao = "App fecha sozinho", IdStatus = 3202, IdTipoChamado = 6000, IdTipoFuncionalidade = 909, GUID = guid, DataEnvio = envio });
            Cadastro.Salvar(new ChamadoHistorico { IdChamado = chamado.Id, IdUsuario = usuario.Id, Descricao = "Em análise", DataReferencia = envio.AddHours(1) });
            // The attachment is linked to the ticket by GUIDChamado, which equals the ticket's
            // GUID, not by IdChamado. SelectChamadoAnexo, queried by IdChamado, has to reach it
            // through that GUID.
            var anexo = Cadastro.Salvar(new ChamadoAnexo { GUID = Guid.NewGuid().ToString(), GUIDChamado = guid, NomeArquivo = "tela.png", Extensao = "png", IdUsuario = usuario.Id });

            var lido = Assert.Single(App.Lista("SelectChamados?IdUsuario=" + usuario.Id));
            Assert.Equal(chamado.Id, (int)lido["Id"]);
            Assert.Equal("App fecha sozinho", (string)lido["Descricao"]);
            // DataEnvio comes back as text in day/month/year hour:minute:second form, not as an
            // ISO date. A change of format or culture on the server makes this check fail.
            Assert.Equal("05/03/2024 14:30:00", (string)lido["DataEnvio"]);
            Assert.Equal(3202, (int)lido["IdStatus"]);

            lido = Assert.Single(App.Lista("SelectChamadoHistorico?IdChamado=" + chamado.Id));
            Assert.Equal("Em análise", (string)lido["Descricao"]);
            // Usuario carries the author's name as text, not an id.
            Assert.Equal(usuario.Nome, (string)lido["Usuario"]);

            lido = Assert.Single(App.Lista("SelectChamadoAnexo?IdChamado=" + chamado.Id));
            Assert.Equal(anexo.Id, (int)lido["Id"]);
            // EndsWith allows the server to put something in front of the stored file name.
            Assert.EndsWith("tela.png", (string)lido["NomeArquivo"]);
            Assert.Equal("png", (string)lido["Extensao"]);
        }
    }
}
