/*
 * Saves one document for a student and one for a guardian through the service's DTO methods, reads
 * each back by its owner with the name of its kind, then switches both off. Both lists then come
 * back empty, but the stored row remains with Ativo false, so the toggle hides a document rather
 * than deleting it.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// Documents of students and guardians over SOAP: each is saved with its kind, listed for its
    /// owner, and leaves the list when AtivarDesativarDocumento turns it off.
    /// </summary>
    [Collection("Servidor")]
    public class DocumentoTests
    {
        public DocumentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ODocumentoDoAlunoEDoResponsavelEListadoAteSerDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = "Mãe", IdEmpresa = empresa.Id });
            var responsavel = Cadastro.Salvar(new Responsavel { Nome = "Rita", IdSexo = 7700, IdParentesco = parentesco.Id, IdEmpresa = empresa.Id });

            // Only the student's document carries a DataVencimento, given as text. The guardian's
            // document leaves it unset, so a save is accepted both with and without an expiry.
            Assert.True(s.InsertUpdateAlunoDocumento(new AlunoDocumentoDTO { IdAluno = aluno.Id, Documento = new DocumentoDTO { GUID = "a1", Arquivo = "rg.pdf", IdTipoDocumento = 7900, DataVencimento = "10/10/2030" } }).Sucesso);
            Assert.True(s.InsertUpdateResponsavelDocumento(new ResponsavelDocumentoDTO { IdResponsavel = responsavel.Id, Documento = new DocumentoDTO { GUID = "r1", Arquivo = "cpf.pdf", IdTipoDocumento = 7901 } }).Sucesso);

            var doAluno = Assert.Single(s.SelectDocumentoAluno(aluno.Id, 0, empresa.Id).Data);
            Assert.Equal("rg.pdf", doAluno.Documento.Arquivo);
            // Kind 7900 comes back as the type named RG, so the owner's list joins the document
            // type to the document.
            Assert.Equal("RG", doAluno.Documento.TipoDocumento.Nome);
            var doResponsavel = Assert.Single(s.SelectDocumentoResponsavel(responsavel.Id, 0, empresa.Id).Data);
            Assert.Equal("CPF", doResponsavel.Documento.TipoDocumento.Nome);

            Assert.True(s.AtivarDesativarDocumento(doAluno.IdDocumento, 0, empresa.Id).Sucesso);
            Assert.True(s.AtivarDesativarDocumento(doResponsavel.IdDocumento, 0, empresa.Id).Sucesso);
            // After the toggle, both owner lists drop the document.
            Assert.Empty(s.SelectDocumentoAluno(aluno.Id, 0, empresa.Id).Data);
            Assert.Empty(s.SelectDocumentoResponsavel(responsavel.Id, 0, empresa.Id).Data);
            // Web.Ler reads the Documento row directly, which shows that the toggle cleared Ativo
            // instead of removing the row.
            Assert.False(Web.Ler<Documento>(doAluno.IdDocumento).Ativo);
        }
    }
}
