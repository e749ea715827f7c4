/*
 * Exercises the agenda SOAP service against the shared server fixture. Each test builds its own
 * company and school, saves prerequisites directly with Cadastro.Salvar, then saves through the
 * service and reads back through its select calls. Agenda types and agendas are both refused as
 * repeats with txtRegistroDuplicado, and both are turned off by the AtivarDesativar calls.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's agenda over SOAP: its agenda types (once per name and school), and agendas saved
    /// once per type, school, court and time, read back for their form, checked (a type that is not a
    /// class can be changed) and toggled.
    /// </summary>
    [Collection("Servidor")]
    public class AgendaTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit supply the Servidor collection's shared instance; nothing
        /// is kept because every test reaches the service through Web.Servico.
        /// </summary>
        public AgendaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OTipoDeAgendaDaEscolaEIncluidoEditadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var tipo = new TipoAgendaSportsDTO { Descricao = "Reunião", Cor = "#FC6180", IdCliente = escola.Id, IdEmpresa = empresa.Id };

            // The type has no Id yet, so this save inserts it; Web.Id takes the new id from the
            // result.
            tipo.Id = Web.Id(s.InsertUpdateTipoAgendaSports(tipo));
            // A second type with the same description, school and company and no Id is refused,
            // even without a color.
            var duplicado = s.InsertUpdateTipoAgendaSports(new TipoAgendaSportsDTO { Descricao = "Reunião", IdCliente = escola.Id, IdEmpresa = empresa.Id });
            Assert.False(duplicado.Sucesso);
            Assert.Equal("txtRegistroDuplicado", duplicado.Mensagem);
            // Saving again with the stored Id is an edit, so the duplicate check lets it through.
            tipo.Cor = "#FFB64D";
            Assert.True(s.InsertUpdateTipoAgendaSports(tipo).Sucesso);

            Assert.Equal(tipo.Id, Assert.Single(s.SelectTipoAgendaSportsPorEmpresa(empresa.Id, 0, escola.Id).Data).Id);
            var lido = s.SelectTipoAgendaSportsPorId(tipo.Id, 0, empresa.Id).Data;
            // Aula reads back false because the type was never marked as a class.
            Assert.Equal(new object[] { "#FFB64D", escola.Nome, false }, new object[] { lido.Cor, lido.Cliente, lido.Aula });
            // The toggle answers txtRegistroCadastrado, and the inactive type then drops out of
            // the school's list.
            Assert.Equal("txtRegistroCadastrado", s.AtivarDesativarTipoAgendaSports(tipo.Id, 0, empresa.Id).Mensagem);
            Assert.Empty(s.SelectTipoAgendaSportsPorEmpresa(empresa.Id, 0, escola.Id).Data);
        }

        [Fact]
        public void AAgendaESalvaUmaVezPorHorarioELidaParaOFormulario()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var professor = Cadastro.Usuario(empresa, "senha");
            var tipo = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Avaliação", Cor = "#39ADB5", IdCliente = escola.Id, IdEmpresa = empresa.Id });
            var tipoQuadra = Cadastro.Salvar(new TipoQuadra { Nome = "Areia", IdEmpresa = empresa.Id });
            var quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 2", IdTipoQuadra = tipoQuadra.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id });
            var agenda = new AgendaSportsDTO
            {
                DataInicio = "03/03/2027", HoraInicio = "14:00", HoraTermino = "15:30", IdTipoAgenda = tipo.Id, IdCliente = escola.Id,
                IdQuadra = quadra.Id, IdProfessor = professor.Id, IdEmpresa = empresa.Id, IdUsuario = professor.Id,
            };

            // The agenda's Id is never assigned, so the save below is a second insert, not an
            // edit.
            var id = Web.Id(s.InsertUpdateAgendaSports(agenda));
            // A 15:00 start falls inside the saved 14:00–15:30 slot on the same date, court and
            // type, so that insert is refused.
            agenda.HoraInicio = "15:00";
            var duplicada = s.InsertUpdateAgendaSports(agenda);
            Assert.False(duplicada.Sucesso);
            Assert.Equal("txtRegistroDuplicado", duplicada.Mensagem);

            var lida = s.SelectAgendaSportsPorId(id, professor.Id, empresa.Id).Data;
            Assert.Equal(new object[] { "03/03/2027", "14:00", "15:30", escola.Nome, "Quadra 2", professor.Nome, tipo.Id },
                new object[] { lida.DataInicio, lida.HoraInicio, lida.HoraTermino, lida.Cliente, lida.Quadra, lida.Professor, lida.IdTipoAgenda });
            // The check passes for this agenda, whose type was saved without marking it a class.
            Assert.True(s.ValidaAgendaSports(id, 0, empresa.Id).Sucesso);
            Assert.True(s.AtivarDesativarAgendaSports(id, 0, empresa.Id).Sucesso);
            Assert.False(Web.Ler<AgendaSports>(id).Ativo);
            // The delete call answers txtRegistroCadastrado, and the row can still be read,
            // inactive.
            Assert.Equal("txtRegistroCadastrado", s.ExcluirAgendaSports(new AgendaSportsDTO { Id = id, IdEmpresa = empresa.Id }).Mensagem);
            Assert.False(Web.Ler<AgendaSports>(id).Ativo);
        }
    }
}
