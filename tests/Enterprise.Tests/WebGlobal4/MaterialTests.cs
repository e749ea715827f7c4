/*
 * Tests the EPI material operations of the web service through its SOAP client, with each test
 * saving its own company, user and lookup rows straight to the database. One test inserts a
 * material with a form, a file and a price range, then follows it through listings, an edit, stock
 * and the file, picture and material toggles. One test runs the bulk load through name lookups, an
 * unknown category, a row without a name, a repeated row, and a row with no category or form. One
 * test shows an edit replacing or dropping the linked form, and one approves and rejects material
 * requests.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The EPI (material) cadastro of ServiceWebGlobal over SOAP: InsertUpdateMaterial (ProcessoCadastroMaterial: the
    /// material, its form linked to the user's role, its file and prices; an edit), SelectMaterial, SelectMaterialPorId,
    /// SelectMaterialPorIdEmpresa (with stock), SelectCategoriaMaterial, the toggles of material, picture and file;
    /// AprovarReprovarSolicitacaoMaterial; ImportarCargaMaterial (category and form found by name; a failing row undoes the whole load; a row repeated in the sheet is saved once).
    /// </summary>
    [Collection("Servidor")]
    public class MaterialTests
    {
        public MaterialTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OEPIIncluidoComFormularioArquivoEPrecosVoltaNasListasEDesativadoSai()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // The user is given a role so the insert has a role to link the material's form to;
            // the FormularioCargo check below proves that link was made.
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            var categoria = Cadastro.Salvar(new CategoriaMaterial { Nome = "Mãos", Descricao = "M", Codigo = "M", IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Entrega", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var servico = Web.Servico;
            // One DTO carries the material, its category, form, price range, picture name and file
            // name, extension, size, type and GUID, so a single call saves all of them.
            var epi = new CadastroMaterialDTO { Nome = "Luva", Descricao = "Nitrílica", Codigo = "L1", CA = "123", Imagem = "luva.png", IdEmpresa = empresa.Id, IdCategoriaMaterial = categoria.Id, IdFormulario = formulario.Id, IdUsuario = usuario.Id, ValorMinimo = 1, ValorMaximo = 3, ValorIdeal = 2, NomeArquivo = "ficha.pdf", Extensao = "pdf", Tamanho = "10", IdTipoArquivo = 2800, GUID = "g1" };

            Assert.Equal("EPI salvo com sucesso", servico.InsertUpdateMaterial(epi).Mensagem);
            // The search text "luv" finds "Luva", and the row gives the category and form by name
            // and the ideal price as a decimal.
            var linha = Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, "luv", true)));
            Assert.Equal(new object[] { "Mãos", "Entrega", 2m }, new object[] { linha.CategoriaMaterial, linha.Formulario, linha.ValorIdeal });
            Assert.Equal(categoria.Id, Assert.Single(Web.Dados(servico.SelectCategoriaMaterial(empresa.Id))).Id);
            // The database must hold an active link between the material's form and the user's
            // role.
            using (var contexto = new SydeRo.Context())
                Assert.True(contexto.Set<WellaNix.Formularios.FormularioCargo>().Any(f => f.IdFormulario == formulario.Id && f.IdCargo == cargo.Id && f.Ativo));

            // Sending the Id makes the call an edit. NomeArquivo is null here, yet the read below
            // still shows the file saved earlier.
            epi.Id = linha.Id;
            epi.Nome = "Luva G";
            epi.NomeArquivo = null;
            Assert.True(servico.InsertUpdateMaterial(epi).Sucesso);
            var lido = Web.Dados(servico.SelectMaterialPorId(linha.Id, usuario.Id));
            // Picture and file come back as their stored names after the same base address, not as
            // the bare names sent.
            Assert.Equal(new object[] { "Luva G", "http://127.0.0.1:8080/arquivos/luva.png", "http://127.0.0.1:8080/arquivos/ficha.pdf" }, new object[] { lido.Nome, lido.Imagem, lido.NomeArquivo });
            // Stock of 4 is saved directly for the material, and the company listing shows it as
            // the available quantity beside the ideal price.
            Cadastro.Salvar(new WellaNix.EPIs.EstoqueEPI { IdMaterial = linha.Id, Qtde = 4, IdEmpresa = empresa.Id, IdUsuario = usuario.Id });
            var disponivel = Assert.Single(Web.Dados(servico.SelectMaterialPorIdEmpresa(empresa.Id)));
            Assert.Equal(new object[] { 4, 2m }, new object[] { disponivel.QtdeDisponivel, disponivel.ValorIdeal });

            // The file is toggled by the media id from the read, and the picture by the material
            // id. Afterwards the picture is only the base address and the media id is null.
            Assert.True(servico.AtivarDesativarMaterialArquivo(lido.IdMidia.Value).Sucesso);
            Assert.True(servico.AtivarDesativarMaterialImagem(linha.Id).Sucesso);
            lido = Web.Dados(servico.SelectMaterialPorId(linha.Id, usuario.Id));
            Assert.Equal("http://127.0.0.1:8080/arquivos/", lido.Imagem);
            Assert.Null(lido.IdMidia);
            // After the material toggle the company listing is empty, while SelectMaterial with
            // null text and false still returns the material.
            Assert.True(servico.AtivarDesativarMaterial(linha.Id).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectMaterialPorIdEmpresa(empresa.Id)));
            Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, null, false)));
        }

        [Fact]
        public void ACargaDeEPIsAchaCategoriaEFormularioPeloNomeEUmNomeDesconhecidoDesfazACarga()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // Category and form exist only under their names, and the load row refers to them by
            // those names and gives the prices as text.
            Cadastro.Salvar(new CategoriaMaterial { Nome = "Mãos", Descricao = "M", Codigo = "M", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Entrega", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            // The unique name lets the searches below find only what this test loaded.
            var nome = Cadastro.Unico("Luva");
            var linha = new CargaMaterialDTO { IdEmpresa = empresa.Id, Nome = nome, Codigo = "L1", CA = "123", Descricao = "d", Categoria = "Mãos", Formulario = "Entrega", ValorMinimo = "1", ValorMaximo = "3", ValorIdeal = "2" };
            var servico = Web.Servico;

            // Loading the same row twice succeeds both times, and the search still finds a single
            // material with that name.
            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { linha }).Mensagem);
            Assert.True(servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { linha }).Sucesso);
            var lido = Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, nome, true)));
            // The text prices come back as decimals 1, 3 and 2, and the category and form names
            // resolve to the rows saved above.
            Assert.Equal(new object[] { "L1", "Mãos", "Entrega", 1m, 3m, 2m }, new object[] { lido.Codigo, lido.CategoriaMaterial, lido.Formulario, lido.ValorMinimo, lido.ValorMaximo, lido.ValorIdeal });

            // An unknown category name makes the load fail, and nothing under the new name is
            // saved.
            linha.Nome = Cadastro.Unico("Bota");
            linha.Categoria = "Pés";
            Assert.False(servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { linha }).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, linha.Nome, true)));

            // With the category fixed, a second row without a name makes the whole load fail, and
            // the valid first row is not saved either.
            linha.Categoria = "Mãos";
            var semNome = new CargaMaterialDTO { IdEmpresa = empresa.Id, Codigo = "S1", CA = "9", Categoria = "Mãos", Formulario = "Entrega", ValorMinimo = "1", ValorMaximo = "3", ValorIdeal = "2" };
            Assert.False(servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { linha, semNome }).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, linha.Nome, true)));
            // The same row twice in one load succeeds and saves the material once.
            Assert.True(servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { linha, linha }).Sucesso);
            Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, linha.Nome, true)));

            // A row with no category or form at all is accepted, unlike a row whose category name
            // matches nothing.
            var semCategoria = new CargaMaterialDTO { IdEmpresa = empresa.Id, Nome = Cadastro.Unico("Capacete"), Codigo = "C1", CA = "7", ValorMinimo = "1", ValorMaximo = "3", ValorIdeal = "2" };
            var carga = servico.ImportarCargaMaterial(new List<CargaMaterialDTO> { semCategoria });
            Assert.True(carga.Sucesso, carga.Mensagem);
            Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, semCategoria.Nome, true)));
        }

        [Fact]
        public void OEPIEditadoComOutroFormularioFicaSoComONovoESemFormularioFicaSemNenhum()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            var categoria = Cadastro.Salvar(new CategoriaMaterial { Nome = "Mãos", Descricao = "M", Codigo = "M", IdEmpresa = empresa.Id });
            var entrega = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Entrega", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var devolucao = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Devolução", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var servico = Web.Servico;
            // The material starts linked to the first form, and its Id is read back through the
            // listing so that the later calls edit it.
            var epi = new CadastroMaterialDTO { Nome = "Luva", Descricao = "Nitrílica", Codigo = "L1", CA = "123", IdEmpresa = empresa.Id, IdCategoriaMaterial = categoria.Id, IdFormulario = entrega.Id, IdUsuario = usuario.Id, ValorMinimo = 1, ValorMaximo = 3, ValorIdeal = 2 };
            var incluido = servico.InsertUpdateMaterial(epi);
            Assert.True(incluido.Sucesso, incluido.Mensagem);
            epi.Id = Assert.Single(Web.Dados(servico.SelectMaterial(usuario.Id, empresa.Id, "luv", true))).Id;

            epi.IdFormulario = devolucao.Id;
            var editado = servico.InsertUpdateMaterial(epi);
            Assert.True(editado.Sucesso, editado.Mensagem);

            // After the edit that points to the second form, that form is the only active link for
            // the material.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(new[] { devolucao.Id }, contexto.MaterialFormularios.Where(f => f.IdMaterial == epi.Id && f.Ativo).Select(f => f.IdFormulario).ToArray());

            // Editing with a null form leaves the material with no active form link.
            epi.IdFormulario = null;
            editado = servico.InsertUpdateMaterial(epi);
            Assert.True(editado.Sucesso, editado.Mensagem);
            using (var contexto = new SydeRo.Context())
                Assert.False(contexto.MaterialFormularios.Any(f => f.IdMaterial == epi.Id && f.Ativo));
        }

        [Fact]
        public void ASolicitacaoDeMaterialAprovadaOuReprovadaGuardaOMotivo()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // Both requests are built alike for the same user, client and JSON row, and differ
            // only in the decision they get below.
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Loja", IdEmpresa = empresa.Id }).Id;
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 }).Id;
            var aprovar = Cadastro.Salvar(new SolicitacaoMaterial { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = cliente, IdJsonRetorno = json, IdStatusSolicitacaoMaterial = 9500 });
            var reprovar = Cadastro.Salvar(new SolicitacaoMaterial { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = cliente, IdJsonRetorno = json, IdStatusSolicitacaoMaterial = 9500 });
            var servico = Web.Servico;

            // Approve and reject return different messages. The approved request moves to the
            // asserted status, and the rejection reason is stored as Observacao.
            Assert.Equal("Solicitação de Material Aprovada com sucesso!", servico.AprovarReprovarSolicitacaoMaterial(aprovar.Id, true, null).Mensagem);
            Assert.Equal("Solicitação de Material Reprovada com sucesso!", servico.AprovarReprovarSolicitacaoMaterial(reprovar.Id, false, "Sem estoque").Mensagem);
            Assert.Equal(9501, Web.Ler<SolicitacaoMaterial>(aprovar.Id).IdStatusSolicitacaoMaterial);
            Assert.Equal("Sem estoque", Web.Ler<SolicitacaoMaterial>(reprovar.Id).Observacao);
            // For id 0 the call returns an unsuccessful answer instead of a success.
            Assert.False(servico.AprovarReprovarSolicitacaoMaterial(0, true, null).Sucesso);
        }
    }
}
