/*
 * Covers the clock operations with three independent tests, each seeding its own company and user.
 * The move test sends a day's punches under one GUID, then resends a subset. It checks the move,
 * its punches, the photo file, and the time sheet row with its entries. It then posts an approval
 * carrying the same user and reference day, which updates that move. The other tests cover a move
 * sent with no punch list, and an occurrence file plus a clock punch sent twice under one GUID.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.PontoEletronico;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The app's time clock through ServiceAppEnvio: a day's moves with their punches and photos
    /// (ProcessoDeslocamento, which also fills the day's time sheet), the approval of a day already
    /// sent, clock occurrences with their file, and clock punches (ProcessoRelogioPonto), each kept
    /// once per GUID.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioPontoTests
    {
        /// <summary>
        /// The fixture ties the class to the Servidor collection's shared instance. Nothing from it
        /// is kept.
        /// </summary>
        public EnvioPontoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Builds one punch for a move's list, each with a fresh GUID, a fixed day and position,
        /// and the pending status. The image stays null unless one is given.
        /// </summary>
        static object Batida(int apontamento, int local, string hora, string imagem = null)
        {
            return new
            {
                GUID = Guid.NewGuid().ToString(), Data = "10/03/2026", Hora = hora, Latitude = -23.5, Longitude = -46.6, IdTipoApontamento = apontamento,
                IdTipoLocalIntermediario = local, IdStatusLocalIntermediario = (int)EnumStatusLocalIntermediarioDeslocamento.Pendente, Imagem = imagem,
            };
        }

        [Fact]
        public void DeslocamentoDoDiaComBatidasFolhaDePontoEAprovacao()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var guid = Guid.NewGuid().ToString();
            // Only the entry punch carries the image, so only it has a photo file to check.
            var entrada = Batida((int)EnumTipoApontamento.Turno, (int)EnumTipoLocalIntermediario.Inicio, "08:00", App.Png);
            var saida = Batida((int)EnumTipoApontamento.Almoco, (int)EnumTipoLocalIntermediario.Termino, "12:00");
            // The move's GUID and reference day stay fixed, so every call resends the same day and
            // only the punch list changes. The reference is compact year, month and day with no
            // separators.
            Func<object[], JObject> enviar = batidas => App.Post("ServiceAppEnvio.svc/InsertDeslocamento", new { IdUsuario = usuario.Id, DataReferencia = "20260310", GUID = guid, ListaLocalIntermediario = batidas });

            var resposta = enviar(new[] { entrada, saida });
            // The resend carries only the entry punch, whose GUID is already stored, so it must
            // add no punch.
            var reenvio = enviar(new[] { entrada });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            Assert.True((bool)reenvio["Sucesso"], (string)reenvio["Mensagem"]);
            int idDeslocamento;
            using (var contexto = new SydeRo.Context())
            {
                var deslocamento = contexto.Deslocamento.Single(d => d.GUID == guid);
                idDeslocamento = deslocamento.Id;
                Assert.Equal((int)EnumTipoStatusAprovacao.Pendente, deslocamento.IdTipoStatusAprovacao);
                // Punches are sorted by their hour text, which orders correctly only because both
                // hours use two digits.
                var batidas = contexto.LocalIntermediario.Where(l => l.IdDeslocamento == deslocamento.Id).OrderBy(l => l.Hora).ToList();
                Assert.Equal(new[] { "08:00", "12:00" }, batidas.Select(b => b.Hora));
                // The stored image is a file name, and the path is the UrlInsertImagemPonto
                // setting joined to it by concatenation.
                Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemPonto"] + batidas[0].Imagem));
                var folha = contexto.GestaoPontos.Single(g => g.IdUsuario == usuario.Id);
                // The time sheet keeps its day as text in year-month-day form with dashes, derived
                // from the compact reference that was sent.
                Assert.Equal("2026-03-10", folha.Data);
                Assert.Equal((int)EnumStatusGestaoPontoApontamentos.Pendente, folha.IdStatusGestaoPonto);
                Assert.Equal(empresa.Id, folha.IdEmpresa);
                // The resent day adds no punch twice.
                Assert.Equal(new[] { "08:00 9300", "12:00 9303" }, contexto.GestaoPontoApontamentos.Where(a => a.IdGestaoPonto == folha.Id).OrderBy(a => a.Hora).ToList().Select(a => a.Hora + " " + a.IdTipoBatidaPonto));
            }

            // The approval type belongs to the company. The body below refers to it together with
            // an approved status and a note.
            var tipo = Cadastro.Salvar(new TipoDeslocamentoAprovacao { Nome = "Atestado", IdEmpresa = empresa.Id });
            // The body carries no move id. The move stored above is reached only through the same
            // user and reference day, and the check reads it back by its id.
            var aprovacao = App.Post("ServiceAppEnvio.svc/InsertDeslocamentoAprovacao", new { IdUsuario = usuario.Id, DataReferencia = "20260310", GUID = Guid.NewGuid().ToString(), IdTipoDeslocamentoAprovacao = tipo.Id, IdTipoStatusAprovacao = (int)EnumTipoStatusAprovacao.Aprovado, ObservacaoAprovacao = "Ok" });

            Assert.True((bool)aprovacao["Sucesso"], (string)aprovacao["Mensagem"]);
            var aprovado = App.Ler<Deslocamento>(idDeslocamento);
            Assert.Equal(tipo.Id, aprovado.IdTipoDeslocamentoAprovacao);
            Assert.Equal((int)EnumTipoStatusAprovacao.Aprovado, aprovado.IdTipoStatusAprovacao);
            Assert.Equal("Ok", aprovado.ObservacaoAprovacao);
        }

        [Fact]
        public void DeslocamentoSemBatidasESalvo()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var guid = Guid.NewGuid().ToString();

            // No ListaLocalIntermediario is sent at all, yet the move must still be stored with
            // pending status.
            var resposta = App.Post("ServiceAppEnvio.svc/InsertDeslocamento", new { IdUsuario = usuario.Id, DataReferencia = "20260311", GUID = guid });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
                Assert.Equal((int)EnumTipoStatusAprovacao.Pendente, contexto.Deslocamento.Single(d => d.GUID == guid).IdTipoStatusAprovacao);
        }

        [Fact]
        public void OcorrenciaComArquivoEBatidaDoRelogioUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var guidOcorrencia = Guid.NewGuid().ToString();
            var guidBatida = Guid.NewGuid().ToString();
            // One body with one GUID, so calling it twice models a resent clock punch.
            Func<JObject> bater = () => App.Post("ServiceAppEnvio.svc/InsertRelogioPonto", new { GUID = guidBatida, Data = "10/03/2026", Hora = "08:01", IdTipoBatidaPonto = (int)EnumTipoBatidaPonto.Entrada, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, Latitude = -23.5, StatusBateria = "90" });

            // The file name includes a folder part. The stored name must keep the file name and
            // drop every slash.
            var ocorrencia = App.Post("ServiceAppEnvio.svc/InsertOcorrenciaPontoEletronico", new { GUID = guidOcorrencia, NomeArquivo = "pasta/atestado.pdf", Imagem = App.Png, Observacao = "Consulta", IdUsuario = usuario.Id, IdEmpresa = empresa.Id });
            var batida = bater();
            // The repeated punch still answers success. The Single below proves that only one row
            // exists for its GUID.
            var repetida = bater();

            Assert.True((bool)ocorrencia["Sucesso"], (string)ocorrencia["Mensagem"]);
            Assert.True((bool)batida["Sucesso"], (string)batida["Mensagem"]);
            Assert.True((bool)repetida["Sucesso"], (string)repetida["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var salva = contexto.OcorrenciaPontoEletronico.Single(o => o.GUID == guidOcorrencia);
                Assert.EndsWith("atestado.pdf", salva.Imagem);
                Assert.DoesNotContain("/", salva.Imagem);
                // The written file must hold exactly the decoded base64 content that was sent.
                Assert.Equal(Convert.FromBase64String(App.Png), File.ReadAllBytes(ConfigurationManager.AppSettings["UrlInsertImagemOcorrenciaPonto"] + salva.Imagem));
                var relogio = contexto.RelogioPontos.Single(r => r.GUID == guidBatida);
                Assert.Equal("08:01", relogio.Hora);
                Assert.Equal("90", relogio.StatusBateria);
            }
        }
    }
}
