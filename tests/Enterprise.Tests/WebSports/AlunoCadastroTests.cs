/*
 * Exercises the student cadastro SOAP service against the shared server fixture. Students are
 * saved through InsertUpdateAluno with an address, school and optionally a financial guardian.
 * They are then read back through the filtered list, its exports, the JSON look-up and the form,
 * and finally toggled off. Prerequisites such as state, city, kinship, guardian, products and
 * sales are saved directly through Cadastro and Web helpers, and each test uses its own company so
 * lists hold only its rows. One test opens the database context directly to count the address
 * links an edit leaves behind.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The student cadastro over SOAP: InsertUpdateAluno (ProcessoInsertUpdateAluno) saves the
    /// student with its address, school and financial guardian, and refuses a second student of the
    /// same name; the list, its exports, the look-up and the form read it back; students and their
    /// guardians are toggled.
    /// </summary>
    [Collection("Servidor")]
    public class AlunoCadastroTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit supply the Servidor collection's shared instance; the
        /// tests reach the server only through Web.Servico and the database context.
        /// </summary>
        public AlunoCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OAlunoESalvoComEnderecoEscolaEResponsavelEListadoPelosFiltros()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            // The UF is two characters: Y followed by the first character of a Cadastro.Unico
            // value.
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "Y" + Cadastro.Unico("").Substring(0, 1) });
            // The address names its city by text plus the state's UF, so a city of that name must
            // exist under the state before the save.
            Cadastro.Salvar(new Cidade { Nome = "Sorocaba", IdEstado = estado.Id });
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = "Pai", IdEmpresa = empresa.Id });
            var responsavel = Cadastro.Salvar(new Responsavel { Nome = "João", CPF = "11122233344", IdSexo = 7701, IdParentesco = parentesco.Id, IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Pedro ");
            var aluno = new AlunoCadastroDTO
            {
                Nome = nome, CPF = "987.654.321-00", DataNascimento = "01/02/2012", IdSexo = 7701, IdPeDominante = 7801,
                IdTipoAluno = (int)EnumTipoAluno.Mensalista, IdCliente = escola.Id, IdEmpresa = empresa.Id, IdResponsavelFinanceiro = responsavel.Id,
                Endereco = new EnderecoDTO { Logradouro = "Rua B", Numero = "5", CEP = "18000000", Cidade = "Sorocaba", UF = estado.UF, IdEmpresa = empresa.Id },
            };

            // The DTO has no Id, so this is an insert; it also links the guardian given in
            // IdResponsavelFinanceiro.
            Assert.True(s.InsertUpdateAluno(aluno).Sucesso);
            // Saving the same DTO again, still without an Id, is refused because a student with
            // that name exists.
            Assert.Equal("txtValidaAlunoExiste", s.InsertUpdateAluno(aluno).Mensagem);
            // The list takes positional filters; here only the array value 1 and the school are
            // set, and the student is expected alone.
            var lido = Assert.Single(s.SelectAluno(0, empresa.Id, "", null, null, null, null, null, null, new[] { 1 }, new[] { escola.Id }, null, null).Data);
            // The CPF comes back as digits only: 987.654.321-00 is stored as 98765432100.
            Assert.Equal(new object[] { nome, "98765432100", escola.Id, escola.Nome }, new object[] { lido.Nome, lido.CPF, lido.IdCliente, lido.Escola });
            // With the Id set, the next save is an edit of this student and passes the same-name
            // check.
            aluno.Id = lido.Id;
            aluno.NomeCamisa = "Pedrinho";
            Assert.True(s.InsertUpdateAluno(aluno).Sucesso);

            var form = s.SelectAlunoPorId(lido.Id, 0, empresa.Id).Data;
            // The form turns the saved ids into names: the test expects 7701 as Masculino, 7801 as
            // Canhoto and the Mensalista type as its name, with the address read back whole.
            Assert.Equal(new object[] { "Pedrinho", "Masculino", "Canhoto", "Mensalista", escola.Nome, responsavel.Id, "Rua B", "Sorocaba", estado.UF },
                new object[] { form.NomeCamisa, form.Sexo, form.PeDominante, form.TipoAluno, form.Cliente, form.IdResponsavelFinanceiro, form.Endereco.Logradouro, form.Endereco.Cidade, form.Endereco.UF });
            // An array filter of 7700, which none of the student's values match, empties the list
            // even though the name matches.
            Assert.Empty(s.SelectAluno(0, empresa.Id, nome, new[] { 7700 }, null, null, null, null, null, null, null, null, null).Data);

            // The save created exactly one student–guardian link, whose Responsavel carries the
            // guardian's name.
            var vinculo = Assert.Single(s.SelectResponsavelPorAluno(lido.Id, 0, empresa.Id).Data);
            Assert.Equal("João", vinculo.Responsavel.Nome);
            // The export returns a DataSet; its Responsavel table holds one row for this student,
            // with the guardian's name in a column of the same name.
            var exportado = s.SelectResponsavelAlunoExtrair(0, empresa.Id, nome, null, null, null, null, null, null, null, null).Data.Tables["Responsavel"];
            Assert.Equal("João", Assert.Single(exportado.Rows.Cast<System.Data.DataRow>())["Responsavel"]);
            // Toggling the link by its own id removes it from the student's guardian list.
            Assert.True(s.AtivarDesativarResponsavelAluno(vinculo.Id, 0, empresa.Id).Sucesso);
            Assert.Empty(s.SelectResponsavelPorAluno(lido.Id, 0, empresa.Id).Data);

            // The look-up returns JSON text, parsed here into an array filtered by the school.
            var busca = JArray.Parse(s.SelectAlunoAutoComplete(0, empresa.Id, escola.Id).Data);
            Assert.Equal(nome, (string)Assert.Single(busca)["Nome"]);
            Assert.True(s.AtivarDesativarAluno(lido.Id, 0, empresa.Id).Sucesso);
            // After the student is toggled off, the look-up with school 0 is empty, and so is the
            // list filtered by 1.
            Assert.Empty(JArray.Parse(s.SelectAlunoAutoComplete(0, empresa.Id, 0).Data));
            Assert.Empty(s.SelectAluno(0, empresa.Id, "", null, null, null, null, null, null, new[] { 1 }, null, null, null).Data);
        }

        [Fact]
        public void OAlunoEditadoComOEnderecoDoFormularioMantemUmEnderecoSo()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "Y" + Cadastro.Unico("").Substring(0, 1) });
            Cadastro.Salvar(new Cidade { Nome = "Sorocaba", IdEstado = estado.Id });
            var nome = Cadastro.Unico("Lia ");
            var aluno = new AlunoCadastroDTO
            {
                Nome = nome, CPF = "987.654.321-00", DataNascimento = "01/02/2012", IdSexo = 7701, IdPeDominante = 7801, IdTipoAluno = (int)EnumTipoAluno.Mensalista, IdCliente = escola.Id, IdEmpresa = empresa.Id,
                Endereco = new EnderecoDTO { Logradouro = "Rua B", Numero = "5", CEP = "18000000", Cidade = "Sorocaba", UF = estado.UF, IdEmpresa = empresa.Id },
            };
            Assert.True(s.InsertUpdateAluno(aluno).Sucesso);
            // The insert does not hand back an id, so the test finds it through the list filtered
            // by the unique name.
            aluno.Id = Assert.Single(s.SelectAluno(0, empresa.Id, nome, null, null, null, null, null, null, null, null, null, null).Data).Id;
            var form = s.SelectAlunoPorId(aluno.Id, 0, empresa.Id).Data;
            // Sending the address id read from the form makes the save update that address instead
            // of adding another one.
            aluno.Endereco.Id = form.Endereco.Id;
            aluno.Endereco.Numero = "7";

            Assert.True(s.InsertUpdateAluno(aluno).Sucesso);

            // The form shows the new number 7.
            Assert.Equal("7", s.SelectAlunoPorId(aluno.Id, 0, empresa.Id).Data.Endereco.Numero);
            // Single fails if the edit left two address links, so this proves one link remains and
            // it still points at the original address.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(form.Endereco.Id, contexto.AlunoEnderecos.Single(a => a.IdAluno == aluno.Id).IdEndereco);
        }

        [Fact]
        public void OAlunoDeUmaCidadeComAcentoESalvoComASuaCidade()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "Y" + Cadastro.Unico("").Substring(0, 1) });
            // The city name has an accent, and the address must match it by text to save the
            // student.
            Cadastro.Salvar(new Cidade { Nome = "São Paulo", IdEstado = estado.Id });
            var nome = Cadastro.Unico("Caio ");
            var aluno = new AlunoCadastroDTO
            {
                Nome = nome, CPF = "987.654.321-00", DataNascimento = "01/02/2012", IdSexo = 7701, IdPeDominante = 7801, IdTipoAluno = (int)EnumTipoAluno.Mensalista, IdCliente = escola.Id, IdEmpresa = empresa.Id,
                Endereco = new EnderecoDTO { Logradouro = "Rua B", Numero = "5", CEP = "01000000", Cidade = "São Paulo", UF = estado.UF, IdEmpresa = empresa.Id },
            };

            Assert.True(s.InsertUpdateAluno(aluno).Sucesso);

            var id = Assert.Single(s.SelectAluno(0, empresa.Id, nome, null, null, null, null, null, null, null, null, null, null).Data).Id;
            // The form reads the accented name back unchanged.
            Assert.Equal("São Paulo", s.SelectAlunoPorId(id, 0, empresa.Id).Data.Endereco.Cidade);
        }

        [Fact]
        public void AListaFiltraPelaCategoriaEPelaSituacaoDaUltimaVenda()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            // These students are saved directly with the model, skipping the service's checks.
            var pago = Cadastro.Salvar(new Aluno { Nome = "Ana", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var devendo = Cadastro.Salvar(new Aluno { Nome = "Bia", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var plano = Web.Produto(empresa, "Plano Anual", 1200m, true);
            // Each student gets one sale with its own product and payment status, which the list
            // shows as the latest sale.
            Web.Venda(pago, escola, plano, EnumTipoStatusPagamento.Pago);
            Web.Venda(devendo, escola, Web.Produto(empresa, "Uniforme", 90m), EnumTipoStatusPagamento.AguardandoPagamento);

            var lista = s.SelectAluno(0, empresa.Id, null, null, null, null, null, null, null, null, null, null, "").Data;
            // The list is expected in the order Ana, Bia, with each one's payment status and
            // product name beside it.
            Assert.Equal(new[] { "Ana", "Bia" }, lista.Select(a => a.Nome));
            Assert.Equal(new[] { "Pago", "AguardandoPagamento" }, lista.Select(a => a.SituacaoContratoFinanceiro));
            Assert.Equal(new[] { "Plano Anual", "Uniforme" }, lista.Select(a => a.NomeProduto));
            // Filtering by the status text AguardandoPagamento leaves only the student whose sale
            // awaits payment.
            Assert.Equal(devendo.Id, Assert.Single(s.SelectAluno(0, empresa.Id, "", null, null, null, null, null, null, null, null, null, "AguardandoPagamento").Data).Id);
            // Filtering by the plan's product category leaves only the student who bought the
            // plan.
            Assert.Equal(pago.Id, Assert.Single(s.SelectAluno(0, empresa.Id, "", null, null, null, null, null, null, null, null, new[] { plano.IdCategoriaProdutoSports }, null).Data).Id);
            // The export uses the same filters and returns the rows in its Alunos table; with Pago
            // only Ana remains.
            var tabela = s.SelectAlunoExtrair(0, empresa.Id, "", null, null, null, null, null, null, null, null, null, "Pago").Data.Tables["Alunos"];
            Assert.Equal("Ana", Assert.Single(tabela.Rows.Cast<System.Data.DataRow>())["Nome"]);
        }
    }
}
