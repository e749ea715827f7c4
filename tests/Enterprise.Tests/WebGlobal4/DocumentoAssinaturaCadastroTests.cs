/*
 * Covers the cadastro of documents to sign in the SOAP service. A document is inserted for a user
 * and listed as pending. It is then edited by Id with a new name, type and URL, and read back by
 * id and through the export, which adds the user's CPF. A toggle hides it from the active list.
 * SelectMesesAno returns the month names.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.DocumentoAssinaturas;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The cadastro of documents to sign of ServiceWebGlobal over SOAP: InsertUpdateDocumentoAssinatura (insert, pending,
    /// and edit), SelectDocumentoAssinatura and its export, SelectDocumentoAssinaturaPorId, AtivarDesativarDocumentoAssinatura
    /// and SelectMesesAno.
    /// </summary>
    [Collection("Servidor")]
    public class DocumentoAssinaturaCadastroTests
    {
        /// <summary>
        /// xUnit injects the "Servidor" collection fixture, so the SOAP server is running. Nothing
        /// is kept from it.
        /// </summary>
        public DocumentoAssinaturaCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ODocumentoIncluidoPendenteEAlteradoVoltaNaListaNaExtracaoEPorId()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var servico = Web.Servico;

            Assert.True(servico.InsertUpdateDocumentoAssinatura(new DocumentoAssinaturaDTO { Nome = "Holerite maio", IdTipoDocumentoAssinatura = 9800, URLDocumento = "h.docx", IdEmpresa = empresa.Id, IdUsuario = usuario.Id, IdUsuarioInclusao = usuario.Id, MesReferencia = 5, AnoReferencia = 2021 }).Sucesso);
            // The text filter "maio" matches the document name.
            var linha = Assert.Single(Web.Linhas(servico.SelectDocumentoAssinatura(empresa.Id, usuario.Id, true, "maio")));
            // Type 9800 is listed as "Holerite", and a new document starts "Pendente".
            Assert.Equal(new object[] { "Holerite", "Pendente", usuario.Nome }, new[] { linha["TipoDocumentoAssinatura"], linha["StatusDocumentoAssinatura"], linha["Usuario"] });
            var id = (int)linha["Id"];

            // The edit sends only Id, name, type and URL.
            Assert.Equal("Documento alterado com sucesso", servico.InsertUpdateDocumentoAssinatura(new DocumentoAssinaturaDTO { Id = id, Nome = "Contrato", IdTipoDocumentoAssinatura = 9801, URLDocumento = "c.docx" }).Mensagem);
            var lido = Web.Dados(servico.SelectDocumentoAssinaturaPorId(id));
            Assert.Equal(new object[] { "Contrato", 9801, 9700 }, new object[] { lido.Nome, lido.IdTipoDocumentoAssinatura, lido.IdStatusDocumentoAssinatura });
            // The stored URL gets a prefix, so only its ending is compared.
            Assert.EndsWith("c.docx", lido.URLDocumento);
            var extraida = Assert.Single(Web.Linhas(servico.SelectDocumentoAssinaturaExtrair(empresa.Id, usuario.Id, true, null)));
            // The export shows "Contrato" both as the document name and as the name of type 9801,
            // plus the user's CPF.
            Assert.Equal(new object[] { "Contrato", "Contrato", usuario.CPF }, new[] { extraida["Documento"], extraida["Tipo"], extraida["CPF"] });

            Assert.True(servico.AtivarDesativarDocumentoAssinatura(id).Sucesso);
            Assert.Empty(Web.Linhas(servico.SelectDocumentoAssinatura(empresa.Id, usuario.Id, true, null)));
            // There are twelve months with January first, so index 2 is "Março".
            var meses = Web.Dados(servico.SelectMesesAno());
            Assert.Equal(12, meses.Count);
            Assert.Equal("Março", meses[2].Mes);
        }
    }
}
