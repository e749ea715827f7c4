/*
 * Checks the app listing of a user's documents to sign. Two documents of one type for different
 * months and one of another type are saved. The query for the first type must return only the two,
 * the later month first. Each carries the type's name, the month, and the file name prefixed by
 * the configured UrlSelectDocumentoAssinatura.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.DocumentoAssinaturas;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The user's documents to sign in the app: ServiceAppResposta.SelectDocumentoAssinaturaPorUsuario
    /// over JSON, DocumentoAssinaturaBusiness, its repository and the
    /// SelectDocumentoAssinaturaPorUsuario procedure: only the asked type, newest month first,
    /// with the file's address.
    /// </summary>
    [Collection("Servidor")]
    public class DocumentoAssinaturaUsuarioTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public DocumentoAssinaturaUsuarioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsDocumentosDoTipoPedidoDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            // Every document shares year, status, company and user, with its own GUID, so only
            // type and month tell them apart.
            DocumentoAssinatura Documento(string nome, int tipo, int mes)
            {
                return Cadastro.Salvar(new DocumentoAssinatura { Nome = nome, URLDocumento = nome + ".pdf", IdTipoDocumentoAssinatura = tipo, IdEmpresa = cargo.IdEmpresa, IdUsuario = usuario.Id, IdStatusDocumentoAssinatura = 9700, MesReferencia = mes, AnoReferencia = 2025, GUID = Guid.NewGuid().ToString() });
            }
            var marco = Documento("holerite-03", 9800, 3);
            var abril = Documento("holerite-04", 9800, 4);
            Documento("contrato", 9801, 1);

            var lista = App.Lista("SelectDocumentoAssinaturaPorUsuario?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + usuario.Id + "&IdTipoDocumentoAssinatura=9800");

            // Month 4 comes before month 3; the document of the other type is absent.
            Assert.Equal(new[] { abril.Id, marco.Id }, lista.Select(d => (int)d["Id"]));
            Assert.Equal("Holerite", (string)lista[0]["TipoDocumentoAssinatura"]);
            // The address is the configured base followed by the stored file name.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectDocumentoAssinatura"] + "holerite-04.pdf", (string)lista[0]["URLDocumento"]);
            Assert.Equal(4, (int)lista[0]["MesReferencia"]);
        }
    }
}
