/*
 * Writes a one-paragraph .docx into the signature folder and saves a pending
 * DocumentoAssinaturaSports that names it. It then posts a PNG signature for that record. Finally
 * it checks both the produced file and the record, whose status, URL, GUID and signing date are
 * read back through App.Ler.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.DocumentoAssinaturas;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// A guardian signs a student's document in the app: ServiceAppEnvio.InsertAssinaturaDocumentoSports
    /// opens the .docx (SelectDocumentoAssinaturaSportsPorId), appends the signature, writes the PDF
    /// beside it and marks the document signed.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioAssinaturaSportsTests
    {
        public EnvioAssinaturaSportsTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DocumentoDoAlunoAssinadoViraPdf()
        {
            var pasta = ConfigurationManager.AppSettings["UrlInsertDocumentoAssinatura"];
            var empresa = Cadastro.Empresa();
            var aluno = SportsPerfilTests.Aluno(empresa, "Ivo");
            var nome = Cadastro.Unico("matricula");
            // The folder setting is joined to the file name by plain concatenation, so it must end
            // with a path separator.
            using (var docx = WordprocessingDocument.Create(pasta + nome + ".docx", DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                docx.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("Contrato de matrícula")))));
            var documento = Cadastro.Salvar(new DocumentoAssinaturaSports
            {
                Nome = nome, URLDocumento = nome + ".docx", IdTipoDocumentoAssinatura = (int)EnumTipoDocumentoAssinatura.Contrato, IdEmpresa = empresa.Id,
                IdAluno = aluno.Id, IdStatusDocumentoAssinatura = (int)EnumStatusDocumentoAssinatura.Pendente, MesReferencia = 3, AnoReferencia = 2026,
            });
            var guid = Guid.NewGuid().ToString();

            var resposta = App.Post("ServiceAppEnvio.svc/InsertAssinaturaDocumentoSports", new { Id = documento.Id, GUID = guid, Assinatura = App.Png });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // Every PDF file begins with the bytes "%PDF", so reading the first four bytes as
            // ASCII shows that the output beside the .docx, with the same name, is a PDF.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(pasta + nome + ".pdf"), 0, 4));
            var assinado = App.Ler<DocumentoAssinaturaSports>(documento.Id);
            // URLDocumento now names the .pdf instead of the .docx.
            Assert.Equal(nome + ".pdf", assinado.URLDocumento);
            Assert.Equal((int)EnumStatusDocumentoAssinatura.Assinado, assinado.IdStatusDocumentoAssinatura);
            Assert.Equal(guid, assinado.GUID);
            Assert.NotNull(assinado.DataAssinatura);
        }
    }
}
