/*
 * Tests the company service end to end over SOAP and checks the results both in the service
 * replies and directly in the database. The main test creates a company with its whole starting
 * structure in one InsertEmpresa call. It then lists, filters, toggles, reads and updates that
 * company, including its designer. Other tests cover a role description already used by another
 * company, an update sent without a logo, a company refused for having no CNPJ, and the library
 * list with a removal.
 */
using System.Linq;
using BririRex.Web.Empresa;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Cargos;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Areas;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebEmpresa over SOAP: the company cadastro (InsertEmpresa through ProcessoCadastroEmpresa
    /// with its designer, role, channel, directorate, regional, branch, admin user and role features;
    /// SelectEmpresa, SelectEmpresaPorId, AtivarDesativar, UpdateEmpresa through ProcessoUpdateEmpresa, the designer's
    /// read and toggle) and the company's library (SelectEmpresaBiblioteca, its insert and removal).
    /// </summary>
    [Collection("Servidor")]
    public class EmpresaTests
    {
        public EmpresaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// A new channel is built on every access, so tests that make several calls keep one in a
        /// local variable.
        /// </summary>
        static IServiceWebEmpresa Servico => Soap.Canal<IServiceWebEmpresa>("ServiceWebEmpresa.svc");

        [Fact]
        public void AEmpresaIncluidaComSuaEstruturaEListadaLidaEAlterada()
        {
            // Each test gets its own Companhia, so SelectEmpresa by companhia id sees only the
            // companies made in that test.
            var companhia = Cadastro.Salvar(new Companhia { Nome = Cadastro.Unico("Companhia ") });
            // This company is saved directly, without the service, but shares the Companhia, so
            // the list must hold both it and the new one.
            var antiga = Cadastro.Salvar(new Empresa { Nome = Cadastro.Unico("Antiga "), Descricao = "Antiga", CNPJ = "1", IdCompanhia = companhia.Id });
            var funcionalidade = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Pesquisa "), IdTipoFuncionalidade = 902 });
            var login = Cadastro.Unico("admin");
            var s = Servico;

            // The last argument holds the feature ids given to the new role, checked later through
            // FuncionalidadeCargos; the admin user is found afterwards by its login, which the
            // test made unique.
            var inclusao = s.InsertEmpresa(new EmpresaDTO { Nome = "Nova", Descricao = "Nova Ltda", CNPJ = "12.345.678/0001-99", IdCompanhia = companhia.Id },
                new DesignerEmpresaDTO { Logo = "logo.png", Primary = "#111111", PrimaryDark = "#000000", PrimaryText = "#FFFFFF" },
                new CargoDTO { Nome = "Administrador", Descricao = Cadastro.Unico("Adm "), IdTipoCargo = 301 }, new CanalCadastroDTO { Nome = "Canal", Descricao = "C" },
                new DiretoriaCadastroDTO { Nome = "Diretoria", Descricao = "D" }, new RegionalCadastroDTO { Nome = "Regional", Descricao = "R" },
                new FilialCadastroDTO { Nome = "Filial", Codigo = "F1", Descricao = "F" },
                new UsuarioCadastroDTO { Nome = "Admin", CPF = "123.456.789-09", Login = login, Senha = "s", Endereco = new EnderecoDTO() }, new[] { funcionalidade.Id });

            Assert.True(inclusao.Sucesso, inclusao.Mensagem);
            Assert.Equal("Empresa salva com sucesso", inclusao.Mensagem);
            var lista = s.SelectEmpresa(companhia.Id, 0, null);
            Assert.True(lista.Sucesso, lista.Mensagem);
            // The test does not check the list's order; it sorts the descriptions before
            // comparing.
            Assert.Equal(new[] { "Antiga", "Nova Ltda" }, lista.Data.Select(e => e.Descricao).OrderBy(d => d));
            var nova = lista.Data.Single(e => e.Nome == "Nova");
            // The CNPJ is sent with dots, a slash and a dash and comes back as digits only.
            Assert.Equal("12345678000199", nova.CNPJ);
            // The third argument filters by text, and "Ltda" matches only the new company, whose
            // description contains it.
            Assert.Equal(new[] { "Nova Ltda" }, s.SelectEmpresa(companhia.Id, 0, "Ltda").Data.Select(e => e.Descricao));
            // Toggling the older company and then reading it by id shows the change without
            // touching the new company.
            Assert.True(s.AtivarDesativar(antiga.Id).Sucesso);
            Assert.False(s.SelectEmpresaPorId(antiga.Id, 0).Data.Ativo);
            // Using Single on each query also proves that InsertEmpresa created exactly one admin,
            // one role, one role feature and one branch for the new company.
            using (var contexto = new SydeRo.Context())
            {
                var admin = contexto.Usuarios.Single(u => u.Login == login);
                Assert.Equal(nova.Id, admin.IdEmpresa);
                var cargo = contexto.Cargos.Single(c => c.IdEmpresa == nova.Id);
                Assert.Equal("Administrador", cargo.Nome);
                Assert.Equal(funcionalidade.Id, contexto.FuncionalidadeCargos.Single(f => f.IdCargo == cargo.Id).IdFuncionalidade);
                Assert.Equal("Filial", contexto.Filials.Single(f => f.IdEmpresa == nova.Id).Nome);
            }
            var lida = s.SelectEmpresaPorId(nova.Id, 0);
            Assert.True(lida.Sucesso, lida.Mensagem);
            Assert.Equal("Nova Ltda", lida.Data.Descricao);
            var designer = s.SelectDesignerEmpresaPorIdEmpresa(nova.Id, 0).Data;
            Assert.Equal(new[] { "logo.png", "#111111" }, new[] { designer.Logo, designer.Primary });

            // A new logo sets the company's designers aside (ProcessoUpdateEmpresa) before the designer is updated;
            // the designer's toggle brings it back.
            designer.Primary = "#222222";
            designer.Logo = "novo.png";
            // The designer DTO read back earlier is sent with its Id, so the update targets that
            // designer row.
            var alteracao = s.UpdateEmpresa(new EmpresaDTO { Id = nova.Id, Nome = "Nova 2", Descricao = "Nova SA", CNPJ = "12345678000199" }, designer);

            Assert.True(alteracao.Sucesso, alteracao.Mensagem);
            Assert.Equal("Empresa alterada com sucesso", alteracao.Mensagem);
            Assert.Equal("Nova SA", s.SelectEmpresaPorId(nova.Id, 0).Data.Descricao);
            // Right after the update the company has no active designer, so the read returns null
            // Data.
            Assert.Null(s.SelectDesignerEmpresaPorIdEmpresa(nova.Id, 0).Data);
            // designer.Id still holds the original row's id, so the toggle acts on the same row
            // the update changed, and the next read shows the updated values.
            Assert.True(s.DesativarDesignerEmpresa(designer.Id).Sucesso);
            var alterado = s.SelectDesignerEmpresaPorIdEmpresa(nova.Id, 0).Data;
            Assert.Equal(new[] { "novo.png", "#222222" }, new[] { alterado.Logo, alterado.Primary });
        }

        [Fact]
        public void OCargoDeDescricaoUsadaEmOutraEmpresaECriadoNaNova()
        {
            var companhia = Cadastro.Salvar(new Companhia { Nome = Cadastro.Unico("Companhia ") });
            var descricao = Cadastro.Unico("Adm ");
            // Each string serves as both the company's CNPJ and its admin's CPF, while the role
            // description is the same in both calls.
            foreach (var cpf in new[] { "11144477735", "52998224725" })
            {
                var inclusao = Servico.InsertEmpresa(new EmpresaDTO { Nome = Cadastro.Unico("Empresa "), Descricao = "E", CNPJ = cpf, IdCompanhia = companhia.Id },
                    new DesignerEmpresaDTO { Logo = "logo.png", Primary = "#111111", PrimaryDark = "#000000", PrimaryText = "#FFFFFF" }, new CargoDTO { Nome = "Administrador", Descricao = descricao, IdTipoCargo = 301 }, new CanalCadastroDTO { Nome = "Canal", Descricao = "C" },
                    new DiretoriaCadastroDTO { Nome = "Diretoria", Descricao = "D" }, new RegionalCadastroDTO { Nome = "Regional", Descricao = "R" },
                    new FilialCadastroDTO { Nome = "Filial", Codigo = "F1", Descricao = "F" },
                    new UsuarioCadastroDTO { Nome = "Admin", CPF = cpf, Login = Cadastro.Unico("admin"), Senha = "s", Endereco = new EnderecoDTO() }, new int[0]);
                Assert.True(inclusao.Sucesso, inclusao.Mensagem);
            }
            using (var contexto = new SydeRo.Context())
            {
                var empresas = contexto.Empresas.Where(e => e.IdCompanhia == companhia.Id).Select(e => e.Id).ToList();
                // Every company of the Companhia must own one role with the shared description, so
                // the second insert creates its own role instead of reusing the first company's.
                Assert.Equal(empresas.OrderBy(i => i), contexto.Cargos.Where(c => c.Descricao == descricao).Select(c => c.IdEmpresa).ToList().OrderBy(i => i));
            }
        }

        [Fact]
        public void AAlteracaoSemLogoGuardaOLogoDoDesigner()
        {
            var empresa = Cadastro.Empresa();
            // The seeded designer has a logo, while the update DTO below leaves Logo null.
            var designer = Cadastro.Salvar(new DesignerEmpresa { IdEmpresa = empresa.Id, Logo = "logo.png", Primary = "#111111", PrimaryDark = "#000000" });
            var s = Servico;

            var alteracao = s.UpdateEmpresa(new EmpresaDTO { Id = empresa.Id, Nome = empresa.Nome, Descricao = "Nova SA", CNPJ = empresa.CNPJ },
                new DesignerEmpresaDTO { Id = designer.Id, IdEmpresa = empresa.Id, Primary = "#222222", PrimaryDark = "#000000" });

            Assert.True(alteracao.Sucesso, alteracao.Mensagem);
            var alterado = s.SelectDesignerEmpresaPorIdEmpresa(empresa.Id, 0).Data;
            // A null Logo keeps the stored logo while Primary still changes; with no new logo
            // sent, the designer stays readable right away.
            Assert.Equal(new[] { "logo.png", "#222222" }, new[] { alterado.Logo, alterado.Primary });
        }

        [Fact]
        public void AEmpresaSemCNPJNaoEIncluida()
        {
            var companhia = Cadastro.Salvar(new Companhia { Nome = Cadastro.Unico("Companhia ") });

            // Every DTO except the company is empty, and the refusal must leave no company behind
            // in the Companhia.
            var inclusao = Servico.InsertEmpresa(new EmpresaDTO { Nome = "Sem CNPJ", IdCompanhia = companhia.Id }, new DesignerEmpresaDTO(), new CargoDTO(),
                new CanalCadastroDTO(), new DiretoriaCadastroDTO(), new RegionalCadastroDTO(), new FilialCadastroDTO(), new UsuarioCadastroDTO(), new int[0]);

            Assert.False(inclusao.Sucesso);
            Assert.Equal("Ocorreu um erro ao salvar a empresa", inclusao.Mensagem);
            Assert.Empty(Servico.SelectEmpresa(companhia.Id, 0, null).Data);
        }

        [Fact]
        public void ABibliotecaDaEmpresaListaOsArquivosAtivosPorNome()
        {
            var empresa = Cadastro.Empresa();
            var s = Servico;
            // InsertEmpresaBiblioteca answers with the same message text that InsertEmpresa uses.
            foreach (var nome in new[] { "Manual", "Catálogo" })
                Assert.Equal("Empresa salva com sucesso", s.InsertEmpresaBiblioteca(new EmpresaBibliotecaDTO { IdEmpresa = empresa.Id, Nome = nome, Descricao = nome + " 2024", Arquivo = nome + ".pdf" }).Mensagem);

            var arquivos = s.SelectEmpresaBiblioteca(empresa.Id);

            Assert.True(arquivos.Sucesso, arquivos.Mensagem);
            // Catálogo is inserted after Manual yet comes first, so the list is sorted by name.
            Assert.Equal(new[] { "Catálogo", "Manual" }, arquivos.Data.Select(a => a.Nome));
            // Arquivo comes back as a full location built from the stored file name, not as the
            // bare name that was saved.
            Assert.Equal("http://127.0.0.1:8080/arquivos/Catálogo.pdf", arquivos.Data[0].Arquivo);
            Assert.Equal("Catálogo 2024", arquivos.Data[0].Descricao);
            // Calling AtivarDesativarEmpresaBiblioteca on an active file answers with the removal
            // message, and the file then drops out of the list.
            Assert.Equal("Arquivo removido com sucesso!", s.AtivarDesativarEmpresaBiblioteca(arquivos.Data[0].Id).Mensagem);
            Assert.Equal(new[] { "Manual" }, s.SelectEmpresaBiblioteca(empresa.Id).Data.Select(a => a.Nome));
        }
    }
}
