/*
 * Four independent tests post records through the shared Enviar helper. Each checks the answers,
 * and the stored rows through new contexts. A resend reuses the same body or GUID, and Single or
 * Count proves that nothing was stored twice. The ticket test also checks the history entry that
 * storing an attachment adds. The agenda test goes on to approve the justification as the superior
 * set by a hierarchy row. The morning target test updates an existing daily row and adds a new one
 * in the same send.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Metas;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Records the app sends through ServiceAppEnvio and keeps once per GUID (or per user): support
    /// tickets with their history and attachments, news views, action plans, agenda
    /// justifications with their approval and photos, morning targets' suggestions, and the online
    /// survey it only acknowledges.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioRegistrosTests
    {
        /// <summary>
        /// The fixture ties the class to the Servidor collection's shared instance. Nothing from it
        /// is kept.
        /// </summary>
        public EnvioRegistrosTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Prefixes the operation name with the service path and returns the parsed JSON answer.
        /// </summary>
        static JObject Enviar(string operacao, object corpo)
        {
            return App.Post("ServiceAppEnvio.svc/" + operacao, corpo);
        }

        [Fact]
        public void ChamadoComHistoricoEAnexoGravadosUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var guid = Guid.NewGuid().ToString();
            // The ticket body is fixed, so both calls send the same GUID.
            Func<JObject> chamado = () => Enviar("InsertChamado", new { IdEmpresa = empresa.Id, IdUsuario = usuario.Id, Descricao = "App trava", GUID = guid, DataEnvio = "10/03/2026 09:00:00", IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Chamados, IdStatus = 1, IdTipoChamado = 1 });

            var aberto = chamado();
            // The resend must succeed without storing a second ticket, as the Single below shows.
            Assert.True((bool)chamado()["Sucesso"]);
            int idChamado;
            using (var contexto = new SydeRo.Context())
            {
                var salvo = contexto.Chamado.Single(c => c.GUID == guid);
                idChamado = salvo.Id;
                Assert.Equal("App trava", salvo.Descricao);
                // DataEnvio is parsed day first.
                Assert.Equal(new DateTime(2026, 3, 10, 9, 0, 0), salvo.DataEnvio);
            }
            Assert.True((bool)aberto["Sucesso"], (string)aberto["Mensagem"]);
            // The answer's data is the ticket id followed directly by the user id as text. For
            // example, ticket 5 and user 7 give "57".
            Assert.Equal(idChamado.ToString() + usuario.Id, (string)aberto["Data"]);

            // Attachments of other tickets, so that this attachment's id is not the ticket's.
            Cadastro.Salvar(new ChamadoAnexo { GUID = "a", GUIDChamado = "outro" });
            Cadastro.Salvar(new ChamadoAnexo { GUID = "b", GUIDChamado = "outro" });
            var historico = Enviar("InsertChamadoHistorico", new { IdChamado = idChamado, IdUsuario = usuario.Id, Descricao = "Reiniciei" });
            var guidAnexo = Guid.NewGuid().ToString();
            // NomeArquivo carries the base64 content. The stored NomeArquivo is the name of the
            // written file, and the test reads that name back.
            var anexo = Enviar("InsertChamadoAnexo", new { GUID = guidAnexo, GUIDChamado = guid, IdUsuario = usuario.Id, Extensao = "png", NomeArquivo = App.Png, Observacao = "Tela" });
            // The resend has no Observacao. The stored note still reads Tela, so the resend
            // overwrote nothing.
            Enviar("InsertChamadoAnexo", new { GUID = guidAnexo, GUIDChamado = guid, IdUsuario = usuario.Id, Extensao = "png", NomeArquivo = App.Png });

            Assert.True((bool)historico["Sucesso"], (string)historico["Mensagem"]);
            Assert.Equal("Anexo salvo com sucesso", (string)anexo["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var arquivo = contexto.ChamadoAnexo.Single(a => a.GUID == guidAnexo);
                Assert.Equal("Tela", arquivo.Observacao);
                Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemChamado"] + arquivo.NomeArquivo));
                // Ordered by id, the sent history entry comes first. The second entry is the one
                // that storing the attachment adds, naming its file.
                Assert.Equal(new[] { "Reiniciei", "Novo anexo - " + arquivo.NomeArquivo }, contexto.ChamadoHistorico.Where(h => h.IdChamado == idChamado).OrderBy(h => h.Id).Select(h => h.Descricao).ToArray());
            }
        }

        [Fact]
        public void VisualizacaoDeNoticiaEPlanoDeAcaoSaoGravadosUmaVez()
        {
            var empresa = Cadastro.Empresa();
            var gerente = Cadastro.Usuario(empresa, "x");
            var promotor = Cadastro.Usuario(empresa, "x");
            var noticia = Cadastro.Salvar(new Noticia { Titulo = Cadastro.Unico("Notícia "), Descricao = "Texto", IdEmpresa = empresa.Id, IdUsuario = gerente.Id, DataReferencia = DateTime.Today });
            var guid = Guid.NewGuid().ToString();
            // The plan body is fixed, so both calls share one GUID.
            Func<JObject> plano = () => Enviar("InsertPlanoAcao", new { Descricao = "Repor gôndola", DataLimite = "20/03/2026", IdUsuario = gerente.Id, IdUsuarioSubordinado = promotor.Id, GUID = guid });

            var vista = Enviar("InsertNoticiaVisualizacao", new { IdNoticia = noticia.Id, IdUsuario = promotor.Id });
            // The view has no GUID. The Count below shows that the pair of news and user is still
            // stored only once.
            Enviar("InsertNoticiaVisualizacao", new { IdNoticia = noticia.Id, IdUsuario = promotor.Id });
            var planejado = plano();
            plano();

            Assert.True((bool)vista["Sucesso"], (string)vista["Mensagem"]);
            Assert.True((bool)planejado["Sucesso"], (string)planejado["Mensagem"]);
            // The online survey answers success even for an empty body.
            Assert.True((bool)Enviar("InsertPesquisaOnline", new { })["Sucesso"]);
            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal(1, contexto.NoticiaVisualizacao.Count(v => v.IdNoticia == noticia.Id && v.IdUsuario == promotor.Id));
                var salvo = contexto.PlanoAcaos.Single(p => p.GUID == guid);
                Assert.Equal(promotor.Id, salvo.IdUsuarioSubordinado);
                Assert.Equal(new DateTime(2026, 3, 20), salvo.DataLimite);
                // The body sends no status, and the stored plan has status 6300.
                Assert.Equal(6300, salvo.Status);
            }
        }

        [Fact]
        public void JustificativaDaAgendaAprovacaoEFotos()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Usuario(empresa, "x");
            var gerente = Cadastro.Usuario(empresa, "x");
            // Links the promoter to the manager as superior. The manager sends the approval below.
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioHierarquia { IdUsuario = promotor.Id, IdSuperior = gerente.Id });
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = promotor.Id, DataReferencia = DateTime.Today, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "Chuva", IdEmpresa = empresa.Id });
            var guidFoto = Guid.NewGuid().ToString();

            // The justification is stored as pending, and its raw request is kept in JsonRetorno.
            var justificada = Enviar("InsertAgendaJustificativa", new { IdAgenda = agenda.Id, IdUsuario = promotor.Id, IdUsuarioLogado = promotor.Id, IdCliente = cliente.Id, Justificativa = "Loja fechada", IdTipoAgendaJustificativa = tipo.Id });
            var foto = Enviar("InsertAgendaJustificativaImagem", new { GUID = guidFoto, IdAgenda = agenda.Id, Imagem = App.Png, Observacao = "Porta" });
            // This photo is resent with the same GUID, and the Single below proves that only one
            // row exists.
            Enviar("InsertAgendaJustificativaImagem", new { GUID = guidFoto, IdAgenda = agenda.Id, Imagem = App.Png });

            Assert.True((bool)justificada["Sucesso"], (string)justificada["Mensagem"]);
            Assert.True((bool)foto["Sucesso"], (string)foto["Mensagem"]);
            AgendaJustificativa justificativa;
            using (var contexto = new SydeRo.Context())
            {
                justificativa = contexto.AgendaJustificativas.Single(j => j.IdAgenda == agenda.Id);
                Assert.Equal("Loja fechada", justificativa.Justificativa);
                Assert.Equal((int)EnumTipoStatusAprovacao.Pendente, justificativa.IdStatus);
                Assert.Contains("Loja fechada", contexto.JsonRetorno.Find(justificativa.IdJsonRetorno).Json);
                var imagem = contexto.AgendaJustificativaImagems.Single(i => i.GUID == guidFoto);
                // The photo path is the UrlInsertImagem setting joined to the stored name by
                // concatenation.
                Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagem"] + imagem.Imagem));
            }

            // The approval names the justification by id. It records the status, the approver and
            // the approver's note on that row.
            var aprovada = Enviar("AprovarJustificativa", new { Id = justificativa.Id, IdStatus = (int)EnumTipoStatusAprovacao.Aprovado, IdUsuarioLogado = gerente.Id, JustificativaAprovador = "Ok" });

            Assert.True((bool)aprovada["Sucesso"], (string)aprovada["Mensagem"]);
            var lida = App.Ler<AgendaJustificativa>(justificativa.Id);
            Assert.Equal((int)EnumTipoStatusAprovacao.Aprovado, lida.IdStatus);
            Assert.Equal(gerente.Id, lida.IdUsuarioAprovador);
            Assert.Equal("Ok", lida.JustificativaAprovador);
        }

        [Fact]
        public void SugestoesDaMetaMatinalSaoGravadasEADoDiaIncluida()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var meta = Cadastro.Salvar(new MetaMatinal { IdProduto = App.Produto(empresa).Id, IdUsuario = usuario.Id, Valor = 100, Mes = 3, Ano = 2026 });
            // An existing daily row, which the send below updates through its Id.
            var dia = Cadastro.Salvar(new MetaMatinalUsuario { IdMetaMatinal = meta.Id, Valor = 10, DataReferencia = "01/03/2026" });

            // The first list entry carries an Id, so it updates that row's suggestion to 12. The
            // second entry has no Id and is added with 13. The target's own suggestion becomes
            // 120.
            var resposta = Enviar("InsertMetaMatinal", new
            {
                Id = meta.Id, Sugestao = 120,
                ListaMetaMatinalUsuario = new object[] { new { Id = dia.Id, Sugestao = 12 }, new { IdMetaMatinal = meta.Id, Valor = 11, Sugestao = 13, DataReferencia = "02/03/2026" } },
            });
            // Id zero names no target, so this answer is the error checked at the end.
            var semMeta = Enviar("InsertMetaMatinal", new { Id = 0, Sugestao = 1, ListaMetaMatinalUsuario = new object[0] });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.Equal(120m, App.Ler<MetaMatinal>(meta.Id).Sugestao);
            using (var contexto = new SydeRo.Context())
                Assert.Equal(new[] { 12m, 13m }, contexto.MetaMatinalUsuario.Where(m => m.IdMetaMatinal == meta.Id).OrderBy(m => m.Id).Select(m => m.Sugestao).ToArray());
            App.Recusa(semMeta, "Erro ao salvar meta");
        }
    }
}
