using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Threading;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using WellaNix.AvaliacaoImovels;
using WellaNix.Clientes;
using WellaNix.EPIs;
using Xunit;

namespace Enterprise.Tests.EmailModelos
{
    /// <summary>
    /// The app asks for the PDF of a property evaluation: ServiceAppEnvio.GeraPDFAvaliacaoImovel fills
    /// the Word template the settings name (AvaliacaoImovelBusiness, stubs/Syncfusion) with the
    /// evaluation, the property's address (kept as the web cadastro keeps it) and its photos, two to a
    /// page after the first, writes the PDF and marks the evaluation as waiting for its signature.
    /// </summary>
    [Collection("Servidor")]
    public class AvaliacaoImovelPdfTests
    {
        static HttpListener fotos;

        public AvaliacaoImovelPdfTests(ServidorFixture servidor)
        {
            ServirFotos();
        }

        /// <summary>
        /// Answers every address under the photo folder's (UrlSelectImagemFuncionalidadeIndicador)
        /// with a small picture, as the image server does for the photos the app sent.
        /// </summary>
        static void ServirFotos()
        {
            if (fotos != null)
                return;
            var pasta = new Uri(ConfigurationManager.AppSettings["UrlSelectImagemFuncionalidadeIndicador"]);
            fotos = new HttpListener();
            fotos.Prefixes.Add("http://*:" + pasta.Port + pasta.AbsolutePath);
            fotos.Start();
            new Thread(() =>
            {
                while (fotos.IsListening)
                {
                    var pedido = fotos.GetContext();
                    // A colour of its own for each photo's address.
                    using (var bitmap = new Bitmap(60, 40))
                    {
                        using (var g = Graphics.FromImage(bitmap))
                            g.Clear(Color.FromArgb(pedido.Request.Url.AbsolutePath.GetHashCode() | unchecked((int)0xFF000000)));
                        pedido.Response.ContentType = "image/png";
                        bitmap.Save(pedido.Response.OutputStream, ImageFormat.Png);
                    }
                    pedido.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void OPdfTrazAAvaliacaoESuasFotos(int quantasFotos)
        {
            var empresa = Cadastro.Empresa();
            var executor = Cadastro.Usuario(empresa, "senha");
            var imovel = Cadastro.Cliente(new Cliente { Nome = Cadastro.Unico("Imóvel "), IdEmpresa = empresa.Id }, "Rua das Flores", "10", "Centro", "Curitiba", "PR", "80000000");
            var avaliacao = Cadastro.Salvar(new AvaliacaoImovel { IdEmpresa = empresa.Id, IdExecutor = executor.Id, IdTipoAvaliacaoImovel = 902, IdStatusAvaliacaoImovel = 10900, GUID = Guid.NewGuid().ToString(), DataEnvio = DateTime.Now, DataRealizacao = DateTime.Today });
            Cadastro.Salvar(new AvaliacaoImovelCliente { IdAvaliacaoImovel = avaliacao.Id, IdCliente = imovel.Id, CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            for (int i = 0; i < quantasFotos; i++)
                Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = avaliacao.GUID, Imagem = Cadastro.Unico("foto") + ".png", Observacao = "Foto " + i });

            var resposta = AppEnvioSportsUsuario.App.Post("ServiceAppEnvio.svc/GeraPDFAvaliacaoImovel", new { IdAvaliacaoImovel = avaliacao.Id, IdEmpresa = empresa.Id, IdUsuario = executor.Id });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            var link = (string)resposta["Data"]["PDFAvaliacao"];
            var pdf = PdfReader.Open(ConfigurationManager.AppSettings["URLInsertArquivosAvaliacaoImovel"] + link.Substring(link.LastIndexOf('/') + 1), PdfDocumentOpenMode.Import);
            // The evaluation's page, then one page for each two photos, each photo a picture.
            Assert.Equal(1 + (quantasFotos + 1) / 2, pdf.PageCount);
            // The first page writes each word of the address as a text of its own.
            var pagina = System.Text.Encoding.GetEncoding(28591).GetString(pdf.Pages[0].Contents.Elements.GetDictionary(0).Stream.UnfilteredValue);
            Assert.Contains("(Flores,) Tj", pagina);
            Assert.Contains("(Curitiba/PR) Tj", pagina);
            Assert.Equal(quantasFotos, pdf.Pages.Cast<PdfPage>().Skip(1).Sum(p => p.Resources.Elements.GetDictionary("/XObject")?.Elements.Count ?? 0));
            using (var contexto = new SydeRo.Context())
                Assert.Equal(10901, contexto.AvaliacaoImovels.Find(avaliacao.Id).IdStatusAvaliacaoImovel);
        }
    }
}
