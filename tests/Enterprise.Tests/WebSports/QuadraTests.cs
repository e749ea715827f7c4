/*
 * Covers courts and their weekly hours. The first test saves a court with a picture and hits the
 * name rule. It then renames the same row by id and reads it through every list before toggling
 * the picture and the court. The second test saves hours per weekday and shows that a request
 * overlapping an existing day is refused as a whole. The third resends an unchanged court to check
 * the duplicate reply.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's courts over SOAP: InsertUpdateQuadra (ProcessoInsertUpdateQuadra) saves the court
    /// with its pictures once per name and school; the lists show its type and school, the school's
    /// courts come coloured in order; a picture and the court are toggled.
    /// </summary>
    [Collection("Servidor")]
    public class QuadraTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection.
        /// </summary>
        public QuadraTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AQuadraESalvaComImagemEListadaComTipoEEscola()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = empresa.Id });
            var quadra = new QuadraDTO
            {
                Nome = "Quadra Norte", Largura = 20, Comprimento = 40, MetrosQuadrados = 800, Coberta = true,
                IdTipoQuadra = tipo.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id,
                ListaQuadraImagem = new List<QuadraImagemDTO> { new QuadraImagemDTO { GUID = "g1", Imagem = "norte.png" } },
            };

            Assert.True(s.InsertUpdateQuadra(quadra).Sucesso);
            // The picture list is emptied, so the later saves send no picture and the one read
            // back is the first.
            quadra.ListaQuadraImagem = new List<QuadraImagemDTO>();
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateQuadra(quadra).Mensagem);
            // The id is read from the database. The school has exactly one court, which Single
            // also checks.
            int id;
            using (var contexto = new SydeRo.Context())
                id = contexto.Quadras.Single(q => q.IdCliente == escola.Id).Id;
            // With the id set the save edits that court, and the new name Quadra Sul passes the
            // name rule.
            quadra.Id = id;
            quadra.Nome = "Quadra Sul";
            Assert.True(s.InsertUpdateQuadra(quadra).Sucesso);

            var lida = Assert.Single(s.SelectQuadra(0, empresa.Id, "Sul", escola.Id).Data);
            Assert.Equal("Society", lida.TipoQuadra.Nome);
            Assert.Equal(escola.Nome, lida.Cliente.Nome);
            Assert.Equal(800m, lida.MetrosQuadrados);
            var imagem = Assert.Single(s.SelectQuadraPorId(id, 0, empresa.Id).Data.ListaQuadraImagem);
            Assert.Equal("norte.png", imagem.Imagem);
            // The school's courts come with a colour, and the only one here gets #4680ff.
            Assert.Equal("#4680ff", Assert.Single(s.SelectQuadraPorClienteEmpresa(empresa.Id, 0, new[] { escola.Id }).Data).Cor);
            Assert.Equal(id, Assert.Single(s.SelectQuadraPorEmpresa(empresa.Id, 0).Data).Id);
            // A class placed on the court lets the by-class lookup find it.
            var turma = Cadastro.Salvar(new Turma { Nome = "Turma", IdQuadra = id, IdEmpresa = empresa.Id });
            Assert.Equal(id, Assert.Single(s.SelectQuadraPorTurmaEmpresa(empresa.Id, 0, turma.Id).Data).Id);

            Assert.Equal(imagem.Id, Assert.Single(s.SelectQuadraImagem(id, 0, empresa.Id).Data).Id);
            Assert.True(s.AtivarDesativarQuadraImagem(imagem.Id, 0, empresa.Id).Sucesso);
            Assert.Empty(s.SelectQuadraPorId(id, 0, empresa.Id).Data.ListaQuadraImagem);
            Assert.True(s.AtivarDesativarQuadra(id, 0, empresa.Id).Sucesso);
            // Once turned off, the court drops out of the company list.
            Assert.Empty(s.SelectQuadraPorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void OHorarioDaQuadraNaoSeSobrepoe()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Areia", IdEmpresa = empresa.Id });
            var quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 3", IdTipoQuadra = tipo.Id, IdCliente = Web.Escola(empresa).Id, IdEmpresa = empresa.Id });

            // Hours for 5906, which reads back as Sabado, from 08:00 to 12:00.
            Assert.True(s.InsertUpdateQuadraCargaHoraria(new QuadraCargaHorariaDTO { IdQuadra = quadra.Id, IdDiaSemana = new[] { 5906 }, HoraInicio = "08:00", HoraTermino = "12:00" }).Sucesso);
            // 09:00 to 10:00 falls inside the Saturday hours, so the whole request is refused.
            // Nothing is stored for 5900 either, as the single row read below shows.
            var sobreposta = s.InsertUpdateQuadraCargaHoraria(new QuadraCargaHorariaDTO { IdQuadra = quadra.Id, IdDiaSemana = new[] { 5906, 5900 }, HoraInicio = "09:00", HoraTermino = "10:00" });
            Assert.Equal(new object[] { false, "Já existe carga horária neste dia e horário." }, new object[] { sobreposta.Sucesso, sobreposta.Mensagem });

            var sabado = Assert.Single(s.SelectQuadraCargaHorariaPorQuadra(quadra.Id, 0, empresa.Id).Data);
            Assert.Equal(new object[] { "Sabado", "08:00", "12:00" }, new object[] { sabado.NomeDiaSemana, sabado.HoraInicio, sabado.HoraTermino });
            // Editing by id with one day changes the hours to 09:00 to 11:00. The by-id read
            // returns the day as a one-element array.
            Assert.True(s.InsertUpdateQuadraCargaHoraria(new QuadraCargaHorariaDTO { Id = sabado.Id, IdQuadra = quadra.Id, IdDiaSemana = new[] { 5906 }, HoraInicio = "09:00", HoraTermino = "11:00" }).Sucesso);
            Assert.Equal(new[] { 5906 }, s.SelectQuadraCargaHorariaPorId(sabado.Id, 0, empresa.Id).Data.IdDiaSemana);
            Assert.True(s.AtivarDesativarQuadraCargaHoraria(sabado.Id, 0, empresa.Id).Sucesso);
            // The turned-off row is still listed for the court, with Ativo false.
            Assert.False(Assert.Single(s.SelectQuadraCargaHorariaPorQuadra(quadra.Id, 0, empresa.Id).Data).Ativo);
        }

        [Fact]
        public void AQuadraDeNomeRepetidoNaoEDadaComoSalva()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = empresa.Id });
            var quadra = new QuadraDTO { Nome = "Quadra Norte", Largura = 20, Comprimento = 40, MetrosQuadrados = 800, IdTipoQuadra = tipo.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id, ListaQuadraImagem = new List<QuadraImagemDTO>() };
            Assert.True(s.InsertUpdateQuadra(quadra).Sucesso);

            // The same name for the same school is refused with txtRegistroDuplicado.
            var repetida = s.InsertUpdateQuadra(quadra);
            Assert.False(repetida.Sucesso);
            Assert.Equal("txtRegistroDuplicado", repetida.Mensagem);
        }
    }
}
