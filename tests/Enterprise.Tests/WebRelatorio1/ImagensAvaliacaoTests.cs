/*
 * Saves evaluation images and feature images against scenes built by Cena, then checks the gallery
 * methods of Cena.Servico. Every image row must come back with its file name prefixed by an app
 * setting: UrlSelectImagemAvaliacao for evaluation images and
 * UrlSelectImagemFuncionalidadeIndicador for feature images. Each test adds decoy images, from
 * another evaluation, another date, another type or another user, so the filters are shown to
 * remove them rather than the data simply being absent.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.EPIs;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// ServiceWebRelatorio's image galleries over SOAP: the images of chosen evaluations, and the
    /// galleries of a period narrowed by the hierarchy, client and indicator filters, with each
    /// image's address under the evaluation (or feature) image base path.
    /// </summary>
    [Collection("Servidor")]
    public class ImagensAvaliacaoTests
    {
        /// <summary>
        /// Read once from the test configuration; every expected evaluation image address is this
        /// prefix followed by the file name.
        /// </summary>
        static readonly string Base = ConfigurationManager.AppSettings["UrlSelectImagemAvaliacao"];

        public ImagensAvaliacaoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Saves an image under the evaluation's GUID and the given answer GUID, with a fixed
        /// observation; callers pass a fresh GUID when the image should belong to no answer.
        /// </summary>
        static AvaliacaoImagem Imagem(Avaliacao avaliacao, string guid, string arquivo, int idTipo)
        {
            return Cadastro.Salvar(new AvaliacaoImagem { GUID = guid, GUIDAvaliacao = avaliacao.GUID, Imagem = arquivo, Observacao = "Gôndola", IdTipoIndicadorAvaliacaoImagem = idTipo });
        }

        [Fact]
        public void AsImagensDaAvaliacaoVemComFormularioClienteEHierarquia()
        {
            var cena = new Cena();
            var avaliacao = cena.Avaliacao(902, DateTime.Today);
            var resposta = cena.Resposta(avaliacao, 403, "9,90");
            var preco = Imagem(avaliacao, resposta.GUID, "preco.jpg", 1401);
            // Same evaluation but another type and a GUID tied to no answer: the type filter must
            // drop it, though the by-GUID and gallery calls still return it.
            var ruptura = Imagem(avaliacao, Guid.NewGuid().ToString(), "ruptura.jpg", 1402);
            // Same answer GUID and type but another evaluation, so only the evaluation id filter
            // keeps it out.
            Imagem(cena.Avaliacao(902, DateTime.Today), resposta.GUID, "outra.jpg", 1401);

            var retorno = Cena.Servico.SelectAvaliacaoImagem(1401, 403, new[] { avaliacao.Id }, cena.Executor.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var imagem = Assert.Single(retorno.Data);
            Assert.Equal(preco.Id, imagem.IdAvaliacaoImagem);
            Assert.Equal(avaliacao.Id, imagem.IdAvaliacao);
            Assert.Equal(Base + "preco.jpg", imagem.Imagem);
            Assert.Equal("PrecoVenda", imagem.TipoFormulario);
            Assert.Equal("Preco", imagem.Indicador);
            Assert.Equal(cena.Questionario.Nome, imagem.Questionario);
            // The row carries the hierarchy around the evaluation; "SP" is the state the scene's
            // client is expected to have.
            Assert.Equal(new[] { cena.Cliente.Nome, cena.Executor.Nome, cena.Supervisor.Nome, cena.Regional.Nome, cena.Filial.Nome, "SP" },
                new[] { imagem.Cliente, imagem.Executor, imagem.Superior, imagem.Regional, imagem.Filial, imagem.Estado });

            // The lookup by evaluation GUID and the evaluation's gallery must both return every
            // image of the evaluation, whatever its type, and none of the other evaluation.
            foreach (var todas in new[] { Cena.Servico.SelectAvaliacaoImagemGUID(avaliacao.GUID, cena.Executor.Id), Cena.Servico.SelectAvaliacaoGaleriaImagem(avaliacao.Id, cena.Executor.Id) })
            {
                Assert.True(todas.Sucesso, todas.Mensagem);
                Assert.Equal(new[] { preco.Id, ruptura.Id }, todas.Data.Select(i => i.IdAvaliacaoImagem).ToArray());
            }
        }

        [Fact]
        public void AsGaleriasDoPeriodoTrazemSoAsImagensDoPeriodoEDosFiltros()
        {
            var cena = new Cena();
            var indicador = Cadastro.Salvar(new TipoIndicador { Nome = Cadastro.Unico("Foto antes ") });
            var avaliacao = cena.Avaliacao(902, DateTime.Today);
            var imagem = Imagem(avaliacao, cena.Resposta(avaliacao, 412, "ok", indicador).GUID, "antes.jpg", 1406);
            // Ten days back falls outside the period from yesterday to today, so every gallery
            // must skip this image even though it shares the indicator.
            var antiga = cena.Avaliacao(902, DateTime.Today.AddDays(-10));
            Imagem(antiga, cena.Resposta(antiga, 412, "ok", indicador).GUID, "antiga.jpg", 1406);
            // A feature image hung on the evaluation's GUID with the same indicator; only the
            // general galleries are expected to include it.
            var funcional = Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = avaliacao.GUID, ObjetoGUID = Guid.NewGuid().ToString(), Imagem = "extra.jpg", IdTipoIndicador = indicador.Id });
            var s = Cena.Servico;
            DateTime de = DateTime.Today.AddDays(-1), ate = DateTime.Today;
            int u = cena.Executor.Id, e = cena.Empresa.Id, i = indicador.Id;
            int[] filial = { cena.Filial.Id }, cliente = { cena.Cliente.Id };

            // Five galleries narrowed by different filters (branch, evaluation GUIDs, indicator,
            // position, client) must each return just today's evaluation image; the GUID query
            // shows the period drops the old evaluation even when its GUID is asked for.
            foreach (var galeria in new[] {
                s.SelectGaleriaImagensPeriodo(de, ate, u, e, null, null, filial, null, null, null, null, null, null, null, cliente),
                s.SelectGaleriaImagensGUID(de, ate, u, e, null, null, null, null, null, null, null, null, null, null, null, new[] { avaliacao.GUID, antiga.GUID }),
                s.SelectGaleriaImagensSelsara(de, ate, u, e, null, null, filial, null, null, null, null, null, null, null, null, i),
                s.SelectGaleriaImagensQuadaRia(de, ate, u, e, null, null, null, null, null, null, null, null, new[] { cena.Cargo.Id }, null, null, null, i),
                s.SelectGaleriaImagensQuadaRiaAbastecimento(de, ate, u, e, null, null, null, null, null, null, null, null, null, null, null, cliente, 0) })
            {
                Assert.True(galeria.Sucesso, galeria.Mensagem);
                var unica = Assert.Single(galeria.Data);
                Assert.Equal(imagem.Id, unica.IdAvaliacaoImagem);
                Assert.Equal(Base + "antes.jpg", unica.Imagem);
                Assert.Equal("FotoAntes", unica.TipoFormulario);
            }

            foreach (var geral in new[] {
                s.SelectGaleriaImagensPeriodoGeral(de, ate, u, e, null, null, filial, null, null, null, null, null, null, null, null, null, i),
                s.SelectGaleriaImagensPeriodoGeralFacilities(de, ate, u, e, null, null, filial, null, null, null, null, null, null, null, null, null, i) })
            {
                Assert.True(geral.Sucesso, geral.Mensagem);
                // The general galleries append the feature image after the evaluation image, with
                // its own base setting, and report its ObjetoGUID as GUID.
                Assert.Equal(new[] { Base + "antes.jpg", ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"] + "extra.jpg" }, geral.Data.Select(g => g.Imagem).ToArray());
                Assert.Equal(funcional.ObjetoGUID, geral.Data[1].GUID);
            }

            // Another branch, or another indicator, leaves the gallery empty.
            Assert.Empty(s.SelectGaleriaImagensPeriodo(de, ate, u, e, null, null, new[] { cena.Filial.Id + 1000000 }, null, null, null, null, null, null, null, null).Data);
            Assert.Empty(s.SelectGaleriaImagensSelsara(de, ate, u, e, null, null, null, null, null, null, null, null, null, null, null, i + 1000000).Data);
        }

        [Fact]
        public void AGaleriaDoCronogramaTrazAsFotosDasTarefasRespondidas()
        {
            var cena = new Cena();
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = cena.Cliente.Id, IdEmpresa = cena.Empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar vidros", QRCode = "QR-7", Tipo = "Limpeza" });
            // A finished answer to the task by the executor; its GUID is what the photo below
            // attaches to, and its Metragem is echoed in the gallery row.
            var resposta = Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = tarefa.Id, IdUsuario = cena.Executor.Id, IdCliente = cena.Cliente.Id,
                IdEmpresa = cena.Empresa.Id, GUID = Guid.NewGuid().ToString(), Metragem = 12.5m,
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado
            });
            var foto = Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = resposta.GUID, ObjetoGUID = Guid.NewGuid().ToString(), Imagem = "vidro.jpg", Observacao = "Depois" });

            // Filtered to the scene's client and the executor, the gallery is expected to return
            // the one photo together with the task's description, QR code and type.
            var retorno = Cena.Servico.SelectGaleriaImagensCronograma(DateTime.Today, DateTime.Today, cena.Executor.Id, cena.Empresa.Id, new[] { cena.Cliente.Id }, null, new[] { cena.Executor.Id }, 0);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var imagem = Assert.Single(retorno.Data);
            Assert.Equal(foto.Id, imagem.Id);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"] + "vidro.jpg", imagem.Imagem);
            Assert.Equal(new[] { "Limpar vidros", "QR-7", "Limpeza", cena.Cliente.Nome, cena.Executor.Nome }, new[] { imagem.Tarefa, imagem.QRCode, imagem.TipoTarefa, imagem.Cliente, imagem.Executor });
            Assert.Equal(12.5m, imagem.Metragem);
            // With the supervisor as the only user filter and no client filter, no answer matches,
            // so the list is expected to be empty.
            Assert.Empty(Cena.Servico.SelectGaleriaImagensCronograma(DateTime.Today, DateTime.Today, cena.Executor.Id, cena.Empresa.Id, null, null, new[] { cena.Supervisor.Id }, 0).Data);
        }
    }
}
