/*
 * The facts follow one cycle per cadastro: an insert through InsertUpdate with Web.Id giving the
 * id, a repeat without id answered with txtRegistroDuplicado, an edit with the id, then search,
 * list, by-id read and the toggle. Leagues, clubs and horarios are called with company 0. Their
 * names come from Cadastro.Unico, and their lists are checked for this test's own id rather than
 * as a whole. The per-company cadastros each use a fresh company, so their lists can be checked
 * whole.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Clientes;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The plain cadastros of ServiceWebSports (clubs, leagues, illnesses, health plans, court types,
    /// schools) over SOAP: insert, edit, list by search text, read by id and the active toggle; a
    /// repeated name is answered as duplicate and not saved.
    /// </summary>
    [Collection("Servidor")]
    public class CadastrosTests
    {
        public CadastrosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ALigaDeNomeRepetidoNaoEDadaComoSalva()
        {
            var s = Web.Servico();
            var nome = Cadastro.Unico("Liga ");
            Web.Id(s.InsertUpdateLiga(new LigaDTO { Nome = nome }));

            // The refused repeat must leave just one league of that name in the search.
            var repetida = s.InsertUpdateLiga(new LigaDTO { Nome = nome });

            Assert.False(repetida.Sucesso);
            Assert.Equal("txtRegistroDuplicado", repetida.Mensagem);
            Assert.Single(s.SelectLiga(0, 0, nome).Data);
        }

        [Fact]
        public void OClubeVemComALigaNoNomeEnquantoAtivo()
        {
            var s = Web.Servico();
            var liga = Cadastro.Salvar(new Liga { Nome = Cadastro.Unico("Liga ") });
            var nome = Cadastro.Unico("Clube ");

            // The club points at a league saved straight into the database.
            var id = Web.Id(s.InsertUpdateClube(new ClubeDTO { Nome = nome, IdLiga = liga.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateClube(new ClubeDTO { Nome = nome, IdLiga = liga.Id }).Mensagem);
            Assert.True(s.InsertUpdateClube(new ClubeDTO { Id = id, Nome = nome + " FC", IdLiga = liga.Id }).Sucesso);

            var lista = Assert.Single(s.SelectClube(0, 0, nome).Data);
            Assert.Equal(nome + " FC", lista.Nome);
            Assert.Equal(liga.Nome, lista.Liga.Nome);
            Assert.Equal(liga.Id, s.SelectClubePorId(id, 0, 0).Data.IdLiga);
            // The active list shows each club's name prefixed by its league's name and " - ",
            // giving the league name, " - ", then the edited club name.
            Assert.Equal(liga.Nome + " - " + nome + " FC", s.SelectClubeAtivo(0, 0).Data.Single(c => c.Id == id).Nome);

            // AtivarDesativar, with no suffix, toggles the club. Afterwards the club reads
            // inactive and is gone from the active list.
            Assert.True(s.AtivarDesativar(id, 0, 0).Sucesso);
            Assert.False(s.SelectClubePorId(id, 0, 0).Data.Ativo);
            Assert.DoesNotContain(s.SelectClubeAtivo(0, 0).Data, c => c.Id == id);
        }

        [Fact]
        public void ALigaEIncluidaEditadaEDesativada()
        {
            var s = Web.Servico();
            var nome = Cadastro.Unico("Liga ");

            var id = Web.Id(s.InsertUpdateLiga(new LigaDTO { Nome = nome }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateLiga(new LigaDTO { Nome = nome }).Mensagem);
            Assert.True(s.InsertUpdateLiga(new LigaDTO { Id = id, Nome = nome + " B" }).Sucesso);
            // Searching by the new name returns the same id, so the edit updated the row in place.
            Assert.Equal(id, Assert.Single(s.SelectLiga(0, 0, nome + " B").Data).Id);

            // The by-id read still returns the league after the toggle, with the edited name and
            // Ativo false.
            Assert.True(s.AtivarDesativarLiga(id, 0, 0).Sucesso);
            var lida = s.SelectLigaPorId(id, 0, 0).Data;
            Assert.Equal(nome + " B", lida.Nome);
            Assert.False(lida.Ativo);
        }

        [Fact]
        public void ADoencaDaEmpresaVemComSeuTipoEAOutraEmpresaNaoADesativa()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Doença ");

            var id = Web.Id(s.InsertUpdateDoenca(new DoencaDTO { Nome = nome, IdEmpresa = empresa.Id, IdTipoDoenca = (int)EnumTipoDoenca.Alergia }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateDoenca(new DoencaDTO { Nome = nome, IdEmpresa = empresa.Id, IdTipoDoenca = (int)EnumTipoDoenca.Alergia }).Mensagem);
            // The edit also changes the type from Alergia to Doenca, and the search result names
            // the new type.
            Assert.True(s.InsertUpdateDoenca(new DoencaDTO { Id = id, Nome = nome + " B", IdEmpresa = empresa.Id, IdTipoDoenca = (int)EnumTipoDoenca.Doenca }).Sucesso);
            var outra = Cadastro.Salvar(new Doenca { Nome = "Asma", IdEmpresa = empresa.Id, IdTipoDoenca = (int)EnumTipoDoenca.Doenca });

            // The search text "B" must match only the edited illness and not Asma.
            var lida = Assert.Single(s.SelectDoenca(0, empresa.Id, "B").Data);
            Assert.Equal(nome + " B", lida.Nome);
            Assert.Equal("Doenca", lida.TipoDoenca.Nome);
            // The per-company list comes in name order, with Asma before the generated name.
            Assert.Equal(new[] { "Asma", nome + " B" }, s.SelectDoencaPorEmpresa(0, empresa.Id).Data.Select(d => d.Nome));

            // Another company cannot toggle this row, and the call fails.
            Assert.False(s.AtivarDesativarDoenca(id, 0, Cadastro.Empresa().Id).Sucesso);
            // Toggling Asma must leave only the first illness in the company's list, so that
            // illness must still be active after the refused toggle.
            Assert.True(s.AtivarDesativarDoenca(outra.Id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectDoencaPorId(outra.Id, 0, empresa.Id).Data.Ativo);
            Assert.Equal(new[] { id }, s.SelectDoencaPorEmpresa(0, empresa.Id).Data.Select(d => d.Id));
        }

        [Fact]
        public void OConvenioMedicoEIncluidoEditadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();

            var id = Web.Id(s.InsertUpdateConvenioMedico(new ConvenioMedicoDTO { Nome = "Saúde Total", IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateConvenioMedico(new ConvenioMedicoDTO { Nome = "Saúde Total", IdEmpresa = empresa.Id }).Mensagem);
            Assert.True(s.InsertUpdateConvenioMedico(new ConvenioMedicoDTO { Id = id, Nome = "Saúde Plena", IdEmpresa = empresa.Id }).Sucesso);

            // The search text "Saude" finds the row now named "Saúde Plena".
            Assert.Equal(id, Assert.Single(s.SelectConvenioMedico(0, empresa.Id, "Saude").Data).Id);
            Assert.Equal("Saúde Plena", Assert.Single(s.SelectConvenioMedicoPorEmpresa(empresa.Id, 0).Data).Nome);
            Assert.True(s.AtivarDesativarConvenioMedico(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectConvenioMedicoPorId(id, 0, empresa.Id).Data.Ativo);
            Assert.Empty(s.SelectConvenioMedicoPorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void OTipoDeQuadraEIncluidoEditadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();

            var id = Web.Id(s.InsertUpdateTipoQuadra(new TipoQuadraDTO { Nome = "Areia", IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateTipoQuadra(new TipoQuadraDTO { Nome = "Areia", IdEmpresa = empresa.Id }).Mensagem);
            Assert.True(s.InsertUpdateTipoQuadra(new TipoQuadraDTO { Id = id, Nome = "Grama", IdEmpresa = empresa.Id }).Sucesso);

            // The partial text "Gra" finds the renamed type.
            Assert.Equal("Grama", Assert.Single(s.SelectTipoQuadra(0, empresa.Id, "Gra").Data).Nome);
            Assert.Equal(id, Assert.Single(s.SelectTipoQuadraPorEmpresa(empresa.Id, 0).Data).Id);
            // A toggle sent with another company's id fails, so the next toggle is the one that
            // turns the row off.
            Assert.False(s.AtivarDesativarTipoQuadra(id, 0, Cadastro.Empresa().Id).Sucesso);
            Assert.True(s.AtivarDesativarTipoQuadra(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectTipoQuadraPorId(id, 0, empresa.Id).Data.Ativo);
            Assert.Empty(s.SelectTipoQuadraPorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void OColegioEDaEscolaQueOCadastrou()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var outra = Web.Escola(empresa);
            // A colégio with the same description is saved for another school of the same company.
            // The insert for this school must still be accepted, so the duplicate check includes
            // the school.
            Cadastro.Salvar(new Colegio { Descricao = "Colégio Azul", IdEmpresa = empresa.Id, IdCliente = outra.Id });

            var id = Web.Id(s.InsertUpdateColegio(new ColegioDTO { Descricao = "Colégio Azul", IdEmpresa = empresa.Id, IdCliente = escola.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateColegio(new ColegioDTO { Descricao = "Colégio Azul", IdEmpresa = empresa.Id, IdCliente = escola.Id }).Mensagem);
            Assert.True(s.InsertUpdateColegio(new ColegioDTO { Id = id, Descricao = "Colégio Verde", IdEmpresa = empresa.Id, IdCliente = escola.Id }).Sucesso);

            // The search takes an array of school ids. With only this school in it, the other
            // school's row is left out, and "Colegio" matches the accented description.
            Assert.Equal("Colégio Verde", Assert.Single(s.SelectColegio(0, empresa.Id, "Colegio", new[] { escola.Id }).Data).Descricao);
            Assert.Equal(id, Assert.Single(s.SelectColegioPorEmpresa(empresa.Id, 0, escola.Id).Data).Id);
            Assert.True(s.AtivarDesativarColegio(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectColegioPorId(id, 0, empresa.Id).Data.Ativo);
        }

        [Fact]
        public void OHorarioEIncluidoUmaVezEditadoEDesativado()
        {
            var s = Web.Servico();
            Web.Escola(Cadastro.Empresa());
            // The Valor with id 8100 is saved only when Find returns null, so reruns do not insert
            // it twice. It is the IdPeriodo of the horarios below.
            using (var contexto = new SydeRo.Context())
                if (contexto.Valores.Find(8100) == null)
                    Cadastro.Salvar(new WellaNix.Global.Valor { Id = 8100, Nome = "Manha", IdDominio = 8100 });
            // The start time is "07:" plus a unique suffix, so only this test's repeat can clash
            // with the saved row.
            var inicio = Cadastro.Unico("07:");

            var id = Web.Id(s.InsertUpdateHorario(new HorarioDTO { HoraInicio = inicio, HoraTermino = "08:00", IdPeriodo = 8100 }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateHorario(new HorarioDTO { HoraInicio = inicio, HoraTermino = "08:00", IdPeriodo = 8100 }).Mensagem);
            // The edit keeps the start time and moves the end to 08:30.
            Assert.True(s.InsertUpdateHorario(new HorarioDTO { Id = id, HoraInicio = inicio, HoraTermino = "08:30", IdPeriodo = 8100 }).Sucesso);

            // The list with search "" is filtered to this id, because horarios saved with company
            // 0 by other runs are listed too.
            Assert.Equal("08:30", s.SelectHorario(0, 0, "").Data.Single(h => h.Id == id).HoraTermino);
            Assert.True(s.AtivarDesativarHorario(id, 0, 0).Sucesso);
            Assert.False(s.SelectHorarioPorId(id, 0, 0).Data.Ativo);
        }
    }
}
