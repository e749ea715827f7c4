/*
 * Checks signing end to end. The test writes a one-paragraph .docx into the configured folder and
 * saves a matching DocumentoAssinatura row. It then posts the row id, a new GUID and a drawn PNG
 * as base64 to InsertAssinaturaDocumento, and checks the disk and a row read back through a new
 * context. Assinatura builds the picture and Enviar does the POST; they are static and share no
 * state. The .docx and the row must both exist before the call, because the reply is checked
 * against them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WellaNix.DocumentoAssinaturas;
using Xunit;

namespace Enterprise.Tests.DocumentoAssinaturas
{
    /// <summary>
    /// The app signs a document: ServiceAppEnvio.InsertAssinaturaDocumento over JSON opens the .docx,
    /// appends the signature picture, converts it to PDF beside it and marks the document signed.
    /// </summary>
    [Collection("Servidor")]
    public class AssinaturaDocumentoTests
    {
        /// <summary>
        /// Folder shared by the test and the service: the .docx is written here and the .pdf is
        /// expected here, so both sides must read the same setting.
        /// </summary>
        readonly string pasta = System.Configuration.ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"];

        /// <summary>
        /// The fixture is taken only so xUnit starts the shared server before the test; it is not
        /// kept.
        /// </summary>
        public AssinaturaDocumentoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// An 80 by 40 PNG with one diagonal stroke, base64-encoded so it fits in a JSON string
        /// field.
        /// </summary>
        static string Assinatura()
        {
            using (var imagem = new Bitmap(80, 40))
            using (var memoria = new MemoryStream())
            {
                // The Graphics is disposed before Save, so the stroke is already in the bitmap
                // when it is encoded.
                using (var g = Graphics.FromImage(imagem))
                    g.DrawLine(Pens.Black, 0, 30, 79, 5);
                imagem.Save(memoria, ImageFormat.Png);
                return Convert.ToBase64String(memoria.ToArray());
            }
        }

        /// <summary>
        /// Serializes with Json.NET and parses the reply as an object; an HTTP error status makes
        /// UploadString throw, which fails the test.
        /// </summary>
        static JObject Enviar(object documento)
        {
            var http = new WebClient { Encoding = Encoding.UTF8 };
            http.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(http.UploadString(
                System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceAppEnvio.svc/InsertAssinaturaDocumento",
                JsonConvert.SerializeObject(documento)));
        }

        [Fact]
        public void ODocumentoAssinadoViraPdfEFicaFinalizado()
        {
            var nome = Cadastro.Unico("contrato");
            using (var docx = WordprocessingDocument.Create(pasta + nome + ".docx", WordprocessingDocumentType.Document))
            {
                docx.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("Termo de responsabilidade")))));
            }
            // The row starts in status 9700, and the test expects 9701 once the document is
            // signed.
            var documento = Cadastro.Salvar(new DocumentoAssinatura { Nome = nome, URLDocumento = nome + ".docx", IdTipoDocumentoAssinatura = 1, IdEmpresa = 1, IdUsuario = 1, IdStatusDocumentoAssinatura = 9700, MesReferencia = 1, AnoReferencia = 2026 });
            var guid = Guid.NewGuid().ToString();

            var resposta = Enviar(new { Id = documento.Id, GUID = guid, Assinatura = Assinatura() });

            // Mensagem is the failure text, so an error reported by the service shows in the test
            // output.
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // A PDF begins with the ASCII bytes %PDF, so this fails if the output is a renamed
            // .docx.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(pasta + nome + ".pdf"), 0, 4));
            Assert.False(File.Exists(pasta + nome + ".docx"));
            using (var contexto = new SydeRo.Context())
            {
                var assinado = contexto.DocumentoAssinaturas.Find(documento.Id);
                Assert.Equal(nome + ".pdf", assinado.URLDocumento);
                Assert.Equal(9701, assinado.IdStatusDocumentoAssinatura);
                Assert.Equal(guid, assinado.GUID);
                Assert.EndsWith(".png", assinado.Assinatura);
                Assert.NotNull(assinado.DataAssinatura);
            }

            // The same GUID again is taken as already received: nothing changes.
            Assert.True((bool)Enviar(new { Id = documento.Id, GUID = guid, Assinatura = "não é base64" })["Sucesso"]);
        }
    }
}
