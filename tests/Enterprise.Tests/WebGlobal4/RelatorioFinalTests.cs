/*
 * Checks the life of a final report through SOAP calls: insert, list with filters, evaluator edit,
 * later edit, read by id, and deactivation. A report is created for a user and a client. It is
 * then found only when the user filter names that user. The evaluator's edit, passing status 9900,
 * makes later edits fail and fixes the text that reads back. After deactivation, even an
 * unfiltered listing for the day is empty.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Relatorios;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The final reports of ServiceWebGlobal over SOAP: InsertUpdateRelatorioFinal (insert pending; the evaluator's
    /// edit sets the status; a concluded report keeps its text), SelectRelatorioFinal with its filters,
    /// SelectRelatorioFinalPorId and AtivarDesativarRelatorioFinal.
    /// </summary>
    [Collection("Servidor")]
    public class RelatorioFinalTests
    {
        public RelatorioFinalTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ORelatorioFinalIncluidoPendenteEConcluidoNaoMudaMais()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var avaliador = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Escola", IdEmpresa = empresa.Id });
            var servico = Web.Servico;
            var hoje = DateTime.Today;

            // No Id is given, so this call inserts. The expected message reads "alterado" even on
            // insert, and the new report lists as Pendente.
            Assert.Equal("Relatório alterado com sucesso", servico.InsertUpdateRelatorioFinal(new RelatorioFinalDTO { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = cliente.Id, Descricao = "Ano letivo" }, 310, null).Mensagem);
            var linha = Assert.Single(Web.Linhas(servico.SelectRelatorioFinal(empresa.Id, avaliador.Id, new[] { usuario.Id }, new[] { cliente.Id }, hoje, hoje)));
            Assert.Equal(new object[] { "Pendente", "Escola", usuario.Nome }, new[] { linha["Status"], linha["Cliente"], linha["Usuario"] });
            // The user filter applies to the report's owner. The evaluator owns no report, so
            // filtering by the evaluator alone yields nothing.
            Assert.Empty(Web.Linhas(servico.SelectRelatorioFinal(empresa.Id, avaliador.Id, new[] { avaliador.Id }, null, hoje, hoje)));
            var id = (int)linha["Id"];

            // The edit through 305 sets status 9900 and the evaluator. The later plain edit
            // through 310 must then fail, so the text stays "Revisto" and the status reads
            // Concluido.
            Assert.True(servico.InsertUpdateRelatorioFinal(new RelatorioFinalDTO { Id = id, IdCliente = cliente.Id, Descricao = "Revisto", Observacao = "Ok", IdStatus = 9900, IdAvaliador = avaliador.Id }, 305, null).Sucesso);
            Assert.False(servico.InsertUpdateRelatorioFinal(new RelatorioFinalDTO { Id = id, IdCliente = cliente.Id, Descricao = "Depois" }, 310, null).Sucesso);
            var lido = Web.Dados(servico.SelectRelatorioFinalPorId(id));
            Assert.Equal(new object[] { "Revisto", "Concluido", avaliador.Nome, "Ok" }, new object[] { lido.Descricao, lido.Status, lido.Avaliador, lido.Observacao });

            // After this toggle, the unfiltered listing below is expected to be empty: a
            // deactivated report is not listed.
            Assert.True(servico.AtivarDesativarRelatorioFinal(id).Sucesso);
            Assert.Empty(Web.Linhas(servico.SelectRelatorioFinal(empresa.Id, avaliador.Id, null, null, hoje, hoje)));
        }
    }
}
