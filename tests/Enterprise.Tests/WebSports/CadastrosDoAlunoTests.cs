/*
 * Each fact builds its rows under a fresh company, and names that could clash with other runs come
 * from Cadastro.Unico, so per-company lists can be checked with Assert.Single and Assert.Empty.
 * The cycle repeats for each cadastro. An insert through InsertUpdate gives the id via Web.Id. The
 * same name sent again without an id is answered with txtRegistroDuplicado, and the same name sent
 * with the id is an edit. The row is then read through the search, per-company and by-id selects,
 * and Ativo is toggled. Some facts use a second company to show that the duplicate check and the
 * toggle go by the company that owns the row.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The cadastros a student's form draws on (kinships, uniform sizes, religions) and its
    /// guardians over SOAP: insert, edit, list, read and toggle; a repeated name or CPF is not saved.
    /// </summary>
    [Collection("Servidor")]
    public class CadastrosDoAlunoTests
    {
        public CadastrosDoAlunoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OParentescoDeMesmoNomeEmOutraEmpresaNaoImpedeOCadastro()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Tutor ");
            // A parentesco with the same name is first saved under another new company. The save
            // for this company must still succeed, and its list must hold only its own row.
            Web.Id(s.InsertUpdateParentesco(new ParentescoDTO { Nome = nome, IdEmpresa = Cadastro.Empresa().Id }));

            var id = Web.Id(s.InsertUpdateParentesco(new ParentescoDTO { Nome = nome, IdEmpresa = empresa.Id }));

            Assert.Equal(id, Assert.Single(s.SelectParentescoPorEmpresa(empresa.Id, 0).Data).Id);
        }

        [Fact]
        public void OParentescoEDaEmpresaEAOutraNaoODesativa()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Padrinho ");

            var id = Web.Id(s.InsertUpdateParentesco(new ParentescoDTO { Nome = nome, IdEmpresa = empresa.Id }));
            // The same name and company with no id is refused as duplicate.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateParentesco(new ParentescoDTO { Nome = nome, IdEmpresa = empresa.Id }).Mensagem);
            Assert.True(s.InsertUpdateParentesco(new ParentescoDTO { Id = id, Nome = nome + " B", IdEmpresa = empresa.Id }).Sucesso);

            // The search text "Padrinho" finds the row by the start of its edited name.
            Assert.Equal(nome + " B", Assert.Single(s.SelectParentesco(0, empresa.Id, "Padrinho").Data).Nome);
            Assert.Equal(id, Assert.Single(s.SelectParentescoPorEmpresa(empresa.Id, 0).Data).Id);
            // A toggle with the right id but another company's id must fail and leave the row
            // active. The next toggle depends on that, because it is the one expected to turn the
            // row off.
            Assert.False(s.AtivarDesativarParentesco(id, 0, Cadastro.Empresa().Id).Sucesso);
            Assert.True(s.AtivarDesativarParentesco(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectParentescoPorId(id, 0, empresa.Id).Data.Ativo);
            // Once inactive, the row drops out of the per-company list, though it still reads by
            // id.
            Assert.Empty(s.SelectParentescoPorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void OTamanhoDeUniformeEIncluidoEditadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();

            // PP and GG are fixed names; the fresh company keeps them from meeting another test's
            // rows.
            var id = Web.Id(s.InsertUpdateTamanhoUniforme(new TamanhoUniformeDTO { Nome = "PP", IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateTamanhoUniforme(new TamanhoUniformeDTO { Nome = "PP", IdEmpresa = empresa.Id }).Mensagem);
            Assert.True(s.InsertUpdateTamanhoUniforme(new TamanhoUniformeDTO { Id = id, Nome = "GG", IdEmpresa = empresa.Id }).Sucesso);

            // The search text "G" finds the edited size GG.
            Assert.Equal("GG", Assert.Single(s.SelectTamanhoUniforme(0, empresa.Id, "G").Data).Nome);
            Assert.Equal(id, Assert.Single(s.SelectTamanhoUniformePorEmpresa(empresa.Id, 0).Data).Id);
            Assert.True(s.AtivarDesativarTamanhoUniforme(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectTamanhoUniformePorId(id, 0, empresa.Id).Data.Ativo);
            Assert.Empty(s.SelectTamanhoUniformePorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void AReligiaoEIncluidaEditadaEDesativada()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Religião ");

            var id = Web.Id(s.InsertUpdateReligiao(new ReligiaoDTO { Nome = nome, IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateReligiao(new ReligiaoDTO { Nome = nome, IdEmpresa = empresa.Id }).Mensagem);
            Assert.True(s.InsertUpdateReligiao(new ReligiaoDTO { Id = id, Nome = nome + " B", IdEmpresa = empresa.Id }).Sucesso);

            // Searching by the original name still finds the row after the rename, because the new
            // name begins with the old one.
            Assert.Equal(id, Assert.Single(s.SelectReligiao(0, empresa.Id, nome).Data).Id);
            // SelectReligioesAtivas returns active rows only, as its empty result after the toggle
            // shows.
            Assert.Equal(nome + " B", Assert.Single(s.SelectReligioesAtivas(0, empresa.Id).Data).Nome);
            Assert.True(s.AtivarDesativarReligiao(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectReligiaoPorId(id, 0, empresa.Id).Data.Ativo);
            Assert.Empty(s.SelectReligioesAtivas(0, empresa.Id).Data);
        }

        [Fact]
        public void OResponsavelEIncluidoComEnderecoEditadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = Cadastro.Unico("Mãe "), IdEmpresa = empresa.Id });
            // The UF is "Z" plus a character taken from Unico. Campinas is saved under this state
            // so the address's Cidade and UF resolve.
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "Z" + Cadastro.Unico("").Substring(0, 1) });
            Cadastro.Salvar(new Cidade { Nome = "Campinas", IdEstado = estado.Id });
            var nome = Cadastro.Unico("Maria ");
            // CPF and RG are sent with punctuation and read back as digits only. The CPF digits
            // also become the guardian's Login.
            var responsavel = new ResponsavelCadastroDTO
            {
                Nome = nome, CPF = "123.456.789-09", RG = "12.345.678-9", Email = "maria@exemplo.com", Celular = "19999990000",
                DataNascimento = "10/05/1980", IdSexo = 7700, IdParentesco = parentesco.Id, IdEmpresa = empresa.Id,
                Endereco = new EnderecoDTO { Logradouro = "Rua A", Numero = "10", CEP = "13000000", Cidade = "Campinas", UF = estado.UF, IdEmpresa = empresa.Id },
            };

            var id = Web.Id(s.InsertUpdateResponsavel(responsavel));
            // Saving the same DTO through InsertUpdateResponsavelAluno must fail; at this point
            // the DTO still has no id.
            Assert.False(s.InsertUpdateResponsavelAluno(responsavel).Sucesso);
            responsavel.Id = id;
            responsavel.Celular = "19988887777";
            // With the id set, changing the mobile number is an edit.
            Assert.True(s.InsertUpdateResponsavel(responsavel).Sucesso);

            var lido = Assert.Single(s.SelectResponsavel(0, empresa.Id, nome).Data);
            Assert.Equal("12345678909", lido.CPF);
            Assert.Equal("12345678909", lido.Login);
            Assert.Equal(parentesco.Nome, lido.Parentesco.Nome);
            // This select fills the form DTO, with the address given as street, city and UF text.
            var cadastro = s.SelectResponsavelAlunoPorId(id, 0, empresa.Id).Data;
            Assert.Equal("19988887777", cadastro.Celular);
            Assert.Equal("123456789", cadastro.RG);
            Assert.Equal("Rua A", cadastro.Endereco.Logradouro);
            Assert.Equal("Campinas", cadastro.Endereco.Cidade);
            Assert.Equal(estado.UF, cadastro.Endereco.UF);

            // After the toggle, the by-id read still returns the guardian, now inactive. Its sex
            // is a named record, "Feminino" for IdSexo 7700, and it has exactly one address link.
            Assert.True(s.AtivarDesativarResponsavel(id, 0, empresa.Id).Sucesso);
            var porId = s.SelectResponsavelPorId(id, 0, empresa.Id).Data;
            Assert.False(porId.Ativo);
            Assert.Equal("Feminino", porId.Sexo.Nome);
            Assert.Equal("Rua A", Assert.Single(porId.ListaResponsavelEndereco).Endereco.Logradouro);
        }

        [Fact]
        public void AsObservacoesMedicasDoAlunoVemComADoenca()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var asma = Cadastro.Salvar(new Doenca { Nome = "Asma", IdEmpresa = empresa.Id, IdTipoDoenca = 7601 });

            var id = Web.Id(s.InsertUpdateObservacoesMedicas(new ObservacoesMedicasDTO { Descricao = "Usa bombinha", IdDoenca = asma.Id, IdAluno = aluno.Id, IdEmpresa = empresa.Id }));
            // The edit sends the id but no IdAluno. The read by student still finds the note, so
            // the edit keeps the student link.
            Assert.True(s.InsertUpdateObservacoesMedicas(new ObservacoesMedicasDTO { Id = id, Descricao = "Usa bombinha antes do treino", IdDoenca = asma.Id, IdEmpresa = empresa.Id }).Sucesso);

            var lida = Assert.Single(s.SelectObservacoesMedicasPorAluno(aluno.Id, 0, empresa.Id).Data);
            // The note comes back with its illness and with that illness's type name.
            Assert.Equal(new object[] { "Usa bombinha antes do treino", "Asma", "Doenca" }, new object[] { lida.Descricao, lida.Doenca.Nome, lida.Doenca.TipoDoenca.Nome });
            Assert.True(s.AtivarDesativarObservacoesMedicas(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectObservacoesMedicasPorId(id, 0, empresa.Id).Data.Ativo);
        }

        [Fact]
        public void SoAsCategoriasDeAlunoAtivasDaEmpresaVemPorNome()
        {
            var empresa = Cadastro.Empresa();
            // Sub-13 is saved before Sub-11, and Sub-9 is saved under another company. The call
            // must return Sub-11 then Sub-13, in name order, and nothing from the other company.
            var sub13 = Cadastro.Salvar(new CategoriaAluno { Nome = "Sub-13", IdEmpresa = empresa.Id });
            var sub11 = Cadastro.Salvar(new CategoriaAluno { Nome = "Sub-11", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new CategoriaAluno { Nome = "Sub-9", IdEmpresa = Cadastro.Empresa().Id });

            Assert.Equal(new[] { sub11.Id, sub13.Id }, Web.Servico().SelectCategoriaAlunoPorIdEmpresa(0, empresa.Id).Data.Select(c => c.Id));
        }

        [Fact]
        public void OTamanhoDeUniformeDeNomeRepetidoNaoEDadoComoSalvo()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            Web.Id(s.InsertUpdateTamanhoUniforme(new TamanhoUniformeDTO { Nome = "PP", IdEmpresa = empresa.Id }));

            // The repeat must come back with Sucesso false, not just carry the duplicate message.
            var repetido = s.InsertUpdateTamanhoUniforme(new TamanhoUniformeDTO { Nome = "PP", IdEmpresa = empresa.Id });
            Assert.False(repetido.Sucesso);
            Assert.Equal("txtRegistroDuplicado", repetido.Mensagem);
        }

        [Fact]
        public void AReligiaoEDeCadaEmpresa()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var outra = Cadastro.Empresa();
            var nome = Cadastro.Unico("Religião ");
            // The same name is first saved under another company. The save here must create a new
            // row with a different id, and the search under this company finds only that row.
            var id = Web.Id(s.InsertUpdateReligiao(new ReligiaoDTO { Nome = nome, IdEmpresa = outra.Id }));

            var daEmpresa = Web.Id(s.InsertUpdateReligiao(new ReligiaoDTO { Nome = nome, IdEmpresa = empresa.Id }));

            Assert.NotEqual(id, daEmpresa);
            Assert.Equal(daEmpresa, Assert.Single(s.SelectReligiao(0, empresa.Id, nome).Data).Id);
        }
    }
}
