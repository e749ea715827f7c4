/*
 * Seeds one company with a row for every filter list, plus inactive rows and a second user. Each
 * SOAP filter reply is compared with the expected options written as "id name" strings. Opcoes
 * asserts success and flattens a reply, Opcao builds one expected string, and Inativo saves a row
 * and then turns it off in the database. A second test checks the user filter with and without a
 * list of companies.
 */
using System.Collections.Generic;
using System.Linq;
using BririRex.Web.Filtro;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Filtro;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Leads;
using WellaNix.Produtos;
using WellaNix.ServicosFacilities;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Retornos;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebFiltro over SOAP: each filter list of the report screens (FiltroUnicoBusiness and
    /// its SelectFiltro_* procedures) gives the active options of the company by name; those that
    /// take a list of companies give the options of every company listed.
    /// </summary>
    [Collection("Servidor")]
    public class FiltroTests
    {
        public FiltroTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// A new channel is built on each access, so the long test keeps one in f for its many
        /// calls.
        /// </summary>
        static IServiceWebFiltro Servico => Soap.Canal<IServiceWebFiltro>("ServiceWebFiltro.svc");

        /// <summary>
        /// Fails the test with the service's message when Sucesso is false; otherwise it keeps the
        /// returned order, which the asserts compare exactly.
        /// </summary>
        static string[] Opcoes(Retorno<List<FiltroUnicoDTO>> retorno)
        {
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            return retorno.Data.Select(o => o.Id + " " + o.Nome).ToArray();
        }

        static string Opcao(int id, string nome) => id + " " + nome;

        /// <summary>
        /// Saves first so the entity gets its Id, then clears Ativo through a separate context; the
        /// object returned is the one that was saved, not the updated row, so callers use only its
        /// Id and Nome.
        /// </summary>
        static T Inativo<T>(T entidade) where T : WellaNix.Base.BaseEntidade
        {
            Cadastro.Salvar(entidade);
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<T>().Find(entidade.Id).Ativo = false;
                contexto.SaveChanges();
            }
            return entidade;
        }

        [Fact]
        public void CadaFiltroDevolveAsOpcoesAtivasDaEmpresaPorNome()
        {
            var empresa = Cadastro.Empresa();
            // e and u are short names for the company id and user id passed to every filter call.
            var e = empresa.Id;
            var usuario = Cadastro.Usuario(empresa, "senha");
            var u = usuario.Id;
            // N is a local shorthand for Cadastro.Unico with a prefix.
            string N(string prefixo) => Cadastro.Unico(prefixo);
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = N("Bandeira "), IdEmpresa = e });
            // Inactive rows sit beside active ones to show that each filter drops rows whose Ativo
            // is false.
            Inativo(new Bandeira { Nome = N("Bandeira "), IdEmpresa = e });
            var cargo = Cadastro.Salvar(new Cargo { Nome = N("Cargo "), IdTipoCargo = 301, IdEmpresa = e });
            // Only the loja has a CNPJ, which is why the CNPJ filter returns it alone, with the
            // CNPJ as the option name.
            var loja = Cadastro.Salvar(new Cliente { Nome = N("B Loja "), CNPJ = "11222333000144", IdEmpresa = e });
            // The "A" and "B" prefixes decide the name order the client filters are expected to
            // return.
            var predio = Cadastro.Salvar(new Cliente { Nome = N("A Prédio "), IdEmpresa = e });
            Inativo(new Cliente { Nome = N("Loja "), CNPJ = "99", IdEmpresa = e });
            var diretoria = Cadastro.Salvar(new Diretoria { Nome = N("Diretoria "), Descricao = "D", IdEmpresa = e });
            var filial = Cadastro.Salvar(new Filial { Nome = N("Filial "), Codigo = "F", Descricao = "F", IdEmpresa = e });
            var rede = Cadastro.Salvar(new Rede { Nome = N("Rede "), IdEmpresa = e });
            var canal = Cadastro.Salvar(new Canal { Nome = N("Canal "), IdEmpresa = e });
            var regional = Cadastro.Salvar(new Regional { Nome = N("Regional "), Descricao = "R", IdCanal = canal.Id, IdEmpresa = e });
            var categoria = Cadastro.Salvar(new Categoria { Nome = N("Categoria "), Descricao = "C", IdEmpresa = e });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = N("Sub "), Descricao = "S", IdCategoria = categoria.Id });
            var familia = Cadastro.Salvar(new Familia { Nome = N("Família "), IdEmpresa = e });
            var marca = Cadastro.Salvar(new Marca { Nome = N("Marca "), Descricao = "M", IdEmpresa = e });
            var produto = Cadastro.Salvar(new Produto { Nome = N("Produto "), IdMarca = marca.Id, IdSubCategoria = sub.Id, IdTipoProduto = 700, IdEmpresa = e });
            // Of the two form types, only the form with IdTipoFormulario 447 appears in the
            // facilities form filter, while the general form filter lists both by name.
            var pesquisa = Cadastro.Salvar(new Formulario { Nome = N("B Pesquisa "), IdEmpresa = e, IdTipoFormulario = 442 });
            var limpeza = Cadastro.Salvar(new Formulario { Nome = N("A Limpeza "), IdEmpresa = e, IdTipoFormulario = 447 });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = N("Cronograma "), IdCliente = predio.Id, IdEmpresa = e });
            // The task's QRCode is what the QR tag filter returns as the option name.
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = N("QR"), Metragem = 10 });
            var local = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Térreo", IdEmpresa = e });
            var sala = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = N("Sala "), IdLocalizacaoFacilities = local.Id });
            var aluno = Cadastro.Salvar(new Aluno { Nome = N("Aluno "), IdEmpresa = e, IdTipoAluno = 8900 });
            var categoriaSports = Cadastro.Salvar(new CategoriaProdutoSports { Nome = N("Uniforme "), IdEmpresa = e });
            var produtoSports = Cadastro.Salvar(new ProdutoSports { Nome = N("Camisa "), IdCategoriaProdutoSports = categoriaSports.Id, IdEmpresa = e });
            // Lead types carry no company, so their filters are checked with Contains rather than
            // with exact lists.
            var fase = Cadastro.Salvar(new TipoFaseLead { Nome = N("Fase ") });
            var faseInativa = Inativo(new TipoFaseLead { Nome = N("Fase ") });
            var origem = Cadastro.Salvar(new TipoOrigemLead { Nome = N("Origem "), IdTipoOrigemLead = 7500 });
            // TipoProdutoLead and TipoOpcaoProdutoLead get no name, and their options are expected
            // with the id as text in the name position.
            var tipoProduto = Cadastro.Salvar(new TipoProdutoLead());
            var tipoOpcao = Cadastro.Salvar(new TipoOpcaoProdutoLead());
            // The lead and its ResponsavelLead row make this user appear in the Responsavel
            // filter.
            var lead = Cadastro.Salvar(new Lead { Nome = N("Lead "), IdEmpresa = e, IdUsuario = u, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id });
            Cadastro.Salvar(new ResponsavelLead { IdLead = lead.Id, IdResponsavel = u, Nome = usuario.Nome });
            // A second user of the same company has no lead, so the Responsavel filter must leave
            // it out.
            Cadastro.Usuario(empresa, "senha");
            var f = Servico;

            Assert.Equal(new[] { Opcao(bandeira.Id, bandeira.Nome) }, Opcoes(f.SelectFiltroBandeira(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(cargo.Id, cargo.Nome) }, Opcoes(f.SelectFiltroCargo(e, u, 0, null)));
            // The Cliente and Escola filters give the same two clients and leave out the inactive
            // one.
            Assert.Equal(new[] { Opcao(predio.Id, predio.Nome), Opcao(loja.Id, loja.Nome) }, Opcoes(f.SelectFiltroCliente(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(predio.Id, predio.Nome), Opcao(loja.Id, loja.Nome) }, Opcoes(f.SelectFiltroEscola(e, u, 0)));
            Assert.Equal(new[] { Opcao(loja.Id, "11222333000144") }, Opcoes(f.SelectFiltroCNPJ(e, u, 0)));
            // The predio, which is the client the cronograma points to, is the only option of the
            // Predio and Locais filters.
            Assert.Equal(new[] { Opcao(predio.Id, predio.Nome) }, Opcoes(f.SelectFiltroPredio(e, u, 0)));
            Assert.Equal(new[] { Opcao(predio.Id, predio.Nome) }, Opcoes(f.SelectFiltroLocais(e, u)));
            Assert.Equal(new[] { Opcao(diretoria.Id, diretoria.Nome) }, Opcoes(f.SelectFiltroDiretoria(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(filial.Id, filial.Nome) }, Opcoes(f.SelectFiltroFilial(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(rede.Id, rede.Nome) }, Opcoes(f.SelectFiltroRede(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(regional.Id, regional.Nome) }, Opcoes(f.SelectFiltroRegional(e, u, 0, null)));
            Assert.Equal(new[] { Opcao(categoria.Id, categoria.Nome) }, Opcoes(f.SelectFiltroCategoria(e, u, 0)));
            Assert.Equal(new[] { Opcao(sub.Id, sub.Nome) }, Opcoes(f.SelectFiltroSubCategoria(e, u, 0)));
            Assert.Equal(new[] { Opcao(familia.Id, familia.Nome) }, Opcoes(f.SelectFiltroFamilia(e, u, 0)));
            Assert.Equal(new[] { Opcao(marca.Id, marca.Nome) }, Opcoes(f.SelectFiltroMarca(e, u, 0)));
            Assert.Equal(new[] { Opcao(produto.Id, produto.Nome) }, Opcoes(f.SelectFiltroProduto(e, u, 0)));
            Assert.Equal(new[] { Opcao(limpeza.Id, limpeza.Nome), Opcao(pesquisa.Id, pesquisa.Nome) }, Opcoes(f.SelectFiltroFormulario(e, u, 0)));
            Assert.Equal(new[] { Opcao(limpeza.Id, limpeza.Nome) }, Opcoes(f.SelectFiltroFormularioFacilities(e, u, 0)));
            Assert.Equal(new[] { Opcao(cronograma.Id, cronograma.Nome) }, Opcoes(f.SelectFiltroCronograma(e, u, 0)));
            Assert.Equal(new[] { Opcao(tarefa.Id, tarefa.QRCode) }, Opcoes(f.SelectFiltroTagQRCode(e, u, 0)));
            Assert.Equal(new[] { Opcao(sala.Id, sala.Descricao) }, Opcoes(f.SelectFiltroAmbiente(e, u, 0)));
            Assert.Equal(new[] { Opcao(aluno.Id, aluno.Nome) }, Opcoes(f.SelectFiltroAluno(e, u, 0)));
            Assert.Equal(new[] { Opcao(categoriaSports.Id, categoriaSports.Nome) }, Opcoes(f.SelectFiltroCategoriaSports(e, u, 0)));
            Assert.Equal(new[] { Opcao(produtoSports.Id, produtoSports.Nome) }, Opcoes(f.SelectFiltroProdutoSports(e, u, 0)));
            Assert.Equal(new[] { Opcao(u, usuario.Nome) }, Opcoes(f.SelectFiltroResponsavel(e, u)));
            // The client types are expected as fixed id and name pairs, not as seeded rows.
            Assert.Equal(new[] { "4000 Cliente", "4001 Distribuidor", "4002 Prospeccao" }, Opcoes(f.SelectFiltroTipoCliente(e, u, 0)));
            var fases = Opcoes(f.SelectFiltroTipoFaseLead(e, u, 0));
            Assert.Contains(Opcao(fase.Id, fase.Nome), fases);
            // The inactive phase must be left out, even though lead types are otherwise checked
            // with Contains.
            Assert.DoesNotContain(Opcao(faseInativa.Id, faseInativa.Nome), fases);
            Assert.Contains(Opcao(origem.Id, origem.Nome), Opcoes(f.SelectFiltroTipoOrigemLead(e, u, 0)));
            Assert.Contains(Opcao(tipoProduto.Id, tipoProduto.Id.ToString()), Opcoes(f.SelectFiltroTipoProdutoLead(e, u, 0)));
            Assert.Contains(Opcao(tipoOpcao.Id, tipoOpcao.Id.ToString()), Opcoes(f.SelectFiltroTipoOpcaoProdutoLead(e, u, 0)));
        }

        [Fact]
        public void UmaListaDeEmpresasJuntaAsOpcoesDeCadaEmpresa()
        {
            var primeira = Cadastro.Empresa();
            var segunda = Cadastro.Empresa();
            var ana = Cadastro.Usuario(primeira, "senha");
            var bia = Cadastro.Usuario(segunda, "senha");
            // A user of a third company checks that only the listed companies supply options.
            Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // The last argument lists the companies whose users are merged into one list, and ana
            // and bia come from different companies.
            var usuarios = Opcoes(Servico.SelectFiltroUsuario(primeira.Id, ana.Id, 0, new[] { primeira.Id, segunda.Id }));

            Assert.Equal(new[] { ana, bia }.OrderBy(x => x.Nome).Select(x => Opcao(x.Id, x.Nome)), usuarios);
            // Without the list, only the first argument's company is used, so bia drops out.
            Assert.Equal(new[] { Opcao(ana.Id, ana.Nome) }, Opcoes(Servico.SelectFiltroUsuario(primeira.Id, ana.Id, 0, null)));
        }
    }
}
