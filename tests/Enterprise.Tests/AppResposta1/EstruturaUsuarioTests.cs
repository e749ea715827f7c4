/*
 * Checks the company's structure lists and the user's current links to that structure. The test
 * saves a directorate, a channel, a region and three branches. The user gets one active and one
 * ended branch link, and a subordinate gets a third branch. The company lists are filtered by
 * IdEmpresa and show everything. The user's link lists are filtered by IdUsuario and must drop the
 * link that ended yesterday. The subordinate-branch and multiple-choice queries walk the
 * UsuarioHierarquia link in each direction.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The company's structure and the user's place in it: the directorates, regions and branches,
    /// the user's current links to them and to channels, the branches of the user's subordinates,
    /// and the users to choose from in a question (EstruturaBusiness, EstruturaRepositorio and
    /// their procedures). Ended links and the user asking are left out.
    /// </summary>
    [Collection("Servidor")]
    public class EstruturaUsuarioTests
    {
        /// <summary>
        /// Receives the shared fixture of the "Servidor" collection, and does not use it.
        /// </summary>
        public EstruturaUsuarioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsVinculosAtuaisDoUsuarioEAsFiliaisDosSubordinados()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            var diretoria = Cadastro.Salvar(new Diretoria { Nome = "Sul", Descricao = "Região Sul", IdEmpresa = empresa });
            var canal = Cadastro.Salvar(new Canal { Nome = "Varejo", IdEmpresa = empresa });
            var regional = Cadastro.Salvar(new Regional { Nome = "RS", Descricao = "Rio Grande do Sul", IdCanal = canal.Id, IdEmpresa = empresa });
            var filial = Cadastro.Salvar(new Filial { Nome = "Porto Alegre", Codigo = "F1", Descricao = "Capital", IdEmpresa = empresa });
            // "Canoas" is linked to the user below with an end date in the past. It stays in the
            // company list but must leave the user's list.
            var antiga = Cadastro.Salvar(new Filial { Nome = "Canoas", Codigo = "F2", Descricao = "Fechada", IdEmpresa = empresa });
            var daEquipe = Cadastro.Salvar(new Filial { Nome = "Pelotas", Sigla = "PEL", Codigo = "F9", Descricao = "Sul", IdEmpresa = empresa });
            Cadastro.Salvar(new UsuarioDiretoria { IdUsuario = usuario.Id, IdDiretoria = diretoria.Id });
            Cadastro.Salvar(new UsuarioRegional { IdUsuario = usuario.Id, IdRegional = regional.Id });
            Cadastro.Salvar(new UsuarioCanal { IdUsuario = usuario.Id, IdCanal = canal.Id, DataInicio = DateTime.Today });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = usuario.Id, IdFilial = filial.Id });
            // DataFim is yesterday, so this link has already ended when the queries run.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = usuario.Id, IdFilial = antiga.Id, DataFim = DateTime.Today.AddDays(-1) });
            // The subordinate is saved as a bare Usuario in the same company, with no role. Its
            // only tie to the user is the UsuarioHierarquia row that follows.
            var subordinado = Cadastro.Salvar(new Usuario { Nome = "Ana " + Cadastro.Unico(""), Login = Cadastro.Unico("login"), Senha = "s", IdEmpresa = empresa, Codigo = "A1" });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = subordinado.Id, IdSuperior = usuario.Id });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = subordinado.Id, IdFilial = daEquipe.Id });
            var id = "?IdUsuario=" + usuario.Id;
            var daEmpresa = "?IdEmpresa=" + empresa;

            Assert.Equal(diretoria.Id, (int)Assert.Single(App.Lista("SelectDiretoria" + daEmpresa))["Id"]);
            var regiao = Assert.Single(App.Lista("SelectRegional" + daEmpresa));
            Assert.Equal("RS", (string)regiao["Nome"]);
            Assert.Equal(canal.Id, (int)regiao["IdCanal"]);
            // The company's branch list is not filtered by links. All three branches come back in
            // alphabetical order, the ended "Canoas" among them.
            Assert.Equal(new[] { "Canoas", "Pelotas", "Porto Alegre" }, App.Lista("SelectFilial" + daEmpresa).Select(f => (string)f["Nome"]));

            Assert.Equal(diretoria.Id, (int)Assert.Single(App.Lista("SelectUsuarioDiretoria" + id))["IdDiretoria"]);
            Assert.Equal(regional.Id, (int)Assert.Single(App.Lista("SelectUsuarioRegional" + id))["IdRegional"]);
            Assert.Equal(canal.Id, (int)Assert.Single(App.Lista("SelectUsuarioCanal" + id))["IdCanal"]);
            // Of the user's two branch links, only the one without an end date comes back.
            var vinculo = Assert.Single(App.Lista("SelectUsuarioFilial" + id));
            Assert.Equal(filial.Id, (int)vinculo["IdFilial"]);
            Assert.Equal(usuario.Id, (int)vinculo["IdUsuario"]);

            // Only the subordinate's branch "Pelotas" is returned, with its Sigla. The user's own
            // branch "Porto Alegre" is not included.
            var lida = Assert.Single(App.Lista("SelectFilialSubordinados?IdEmpresa=" + empresa + "&IdUsuario=" + usuario.Id));
            Assert.Equal(daEquipe.Id, (int)lida["Id"]);
            Assert.Equal("Pelotas", (string)lida["Nome"]);
            Assert.Equal("PEL", (string)lida["Sigla"]);

            // The query is asked as the subordinate. The subordinate, being the asker, is left
            // out, so the only user offered is the manager. The manager's role name and role type
            // 301 come back with the manager.
            var escolha = Assert.Single(App.Lista("SelectUsuarioMultiplaEscolha?IdEmpresa=" + empresa + "&IdUsuario=" + subordinado.Id));
            Assert.Equal(usuario.Id, (int)escolha["Id"]);
            Assert.Equal(cargo.Nome, (string)escolha["Cargo"]);
            Assert.Equal(301, (int)escolha["IdTipoCargo"]);
        }
    }
}
