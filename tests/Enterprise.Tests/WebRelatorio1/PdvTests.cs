/*
 * Each test builds a fresh Cena, stores evaluations, answers, clock occurrences or product items
 * through the scene and Cadastro, then calls a report on Cena.Servico and checks the returned
 * DataSets column by column. Every call passes the scene's company and executor ids and a period
 * of today only, so rows from other dates or other scenes stay out. Most tests also rerun a report
 * with a filter that matches nothing, which shows that the filter reaches the query.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// Point-of-sale reports over SOAP (DataSets): check-ins per executor, the action and ideal
    /// point-of-sale answers, the clock occurrences, and the product items per category (one
    /// DataSet per category that has products).
    /// </summary>
    [Collection("Servidor")]
    public class PdvTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture before these tests run. The instance is not stored.
        /// </summary>
        public PdvTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void CheckInsAcoesEPdvIdealDoPeriodo()
        {
            var cena = new Cena();
            // One evaluation at the scene's own client gets a 407 answer. A second evaluation at a
            // new client gets the 409 answer with a grade. The two different clients are what make
            // the check-in summary count 2 clients.
            cena.Resposta(cena.Avaliacao(902, DateTime.Today), 407, "Ponta de gôndola");
            var ideal = cena.Avaliacao(937, DateTime.Today, cena.NovoCliente());
            cena.Resposta(ideal, 409, "Conforme", nota: 7);
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime hoje = DateTime.Today;

            var checkIn = s.SelectSinteticoCheckIn(e, u, null, null, null, new[] { u }, hoje, hoje);
            Assert.True(checkIn.Sucesso, checkIn.Mensagem);
            // Reads the first row of each column: two check-ins, two distinct clients, and an
            // average of 30 minutes per check-in.
            Assert.Equal(new[] { 2m, 2m, 30m }, new[] { "CheckIns", "Clientes", "MinutosMedios" }.Select(c => Cena.Numeros(checkIn.Data, c)[0]));
            var acoes = s.SelectRelatorioAnaliticoAcoes(e, u, null, null, null, null, hoje, hoje);
            Assert.True(acoes.Sucesso, acoes.Mensagem);
            // Only the 407 answer is listed. The 409 answer of the other evaluation does not
            // appear in the action report.
            Assert.Equal(new[] { "Ponta de gôndola" }, Cena.Coluna(acoes.Data, "Resposta"));
            var pdvIdeal = s.SelectRelatorioAnaliticoPdvIdeal(e, u, null, null, null, null, null, null, null, null, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(pdvIdeal.Sucesso, pdvIdeal.Mensagem);
            Assert.Equal(new[] { "Conforme" }, Cena.Coluna(pdvIdeal.Data, "Resposta"));
            Assert.Equal(new[] { 7m }, Cena.Numeros(pdvIdeal.Data, "Nota"));
            // Adding 1000000 to the role id gives a role the scene never created, so the ideal
            // point-of-sale report must return no rows.
            Assert.Empty(Cena.Coluna(s.SelectRelatorioAnaliticoPdvIdeal(e, u, null, null, null, null, null, null, null, null, new[] { cena.Cargo.Id + 1000000 }, hoje, hoje).Data, "Resposta"));
        }

        [Fact]
        public void OcorrenciasDoPeriodoComOTipo()
        {
            var cena = new Cena();
            // Links the executor to the branch, because the occurrence report below is filtered by
            // that branch.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            Cadastro.Salvar(new WellaNix.PontoEletronico.OcorrenciaPontoEletronico { IdUsuario = cena.Executor.Id, IdEmpresa = cena.Empresa.Id, IdTipoOcorrencia = 3402, Observacao = "Consulta médica", GUID = Guid.NewGuid().ToString() });

            var ocorrencias = Cena.Servico.SelectRelatorioAnaliticoOcorrencia(cena.Empresa.Id, cena.Executor.Id, null, null, new[] { cena.Filial.Id }, null, DateTime.Today, DateTime.Today);

            Assert.True(ocorrencias.Sucesso, ocorrencias.Mensagem);
            // The type code is expected to come back as its name SaidaComAtestado. Here it is
            // joined with the note into one string so both fields are compared in one assertion.
            Assert.Equal(new[] { "SaidaComAtestado Consulta médica" }, new[] { Cena.Coluna(ocorrencias.Data, "TipoOcorrencia")[0] + " " + Cena.Coluna(ocorrencias.Data, "Observacao")[0] });
            // The supervisor has no occurrence, so filtering by the supervisor must leave the
            // report empty.
            Assert.Empty(Cena.Coluna(Cena.Servico.SelectRelatorioAnaliticoOcorrencia(cena.Empresa.Id, cena.Executor.Id, null, null, null, new[] { cena.Supervisor.Id }, DateTime.Today, DateTime.Today).Data, "Usuario"));
        }

        [Fact]
        public void ExecucaoMultiplaDaUmRelatorioPorCategoriaComProduto()
        {
            var cena = new Cena();
            var arroz = cena.Produto("Arroz " + Cadastro.Unico(""));
            var resposta = cena.Resposta(cena.Avaliacao(902, DateTime.Today), 433, "");
            cena.Item(resposta, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, Quantidade = 3 });
            // Adds a category with no products. The single-DataSet assertion below proves that
            // this category produces no report.
            Cadastro.Salvar(new Categoria { Nome = "Vazia", Descricao = "V", IdEmpresa = cena.Empresa.Id });
            string categoria;
            // Looks up the product's category name through its subcategory, because the report
            // names each DataSet's table after the category.
            using (var contexto = new SydeRo.Context())
                categoria = contexto.Set<Categoria>().Find(contexto.Set<SubCategoria>().Find(arroz.IdSubCategoria).IdCategoria).Nome;

            var retorno = Cena.Servico.SelectRelatorioAnaliticoExecucaoMultipla(cena.Empresa.Id, cena.Executor.Id, null, null, null, null, DateTime.Today, DateTime.Today);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            // Assert.Single fails if the empty category produced a DataSet too.
            var ds = Assert.Single(retorno.Data);
            Assert.Equal(categoria, ds.Tables[0].TableName);
            Assert.Equal(new[] { arroz.Nome }, Cena.Coluna(ds, "Produto"));
            Assert.Equal(new[] { 3m }, Cena.Numeros(ds, "Quantidade"));
        }
    }
}
