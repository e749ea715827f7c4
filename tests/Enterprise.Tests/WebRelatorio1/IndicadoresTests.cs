/*
 * Seeds a promotor under a supervisor with a two-client portfolio, four evaluations and two
 * monthly goals, then checks the home, dashboard, portfolio and ranking indicators of
 * Cena.Servico. The same numbers are expected whether the promotor asks for himself as "Usuario"
 * or the supervisor asks for his team as "Equipe", which rests on the UsuarioHierarquia row. A
 * second test checks that the company's stored dashboard and panel pages come back as saved, and
 * that a company without one gets an error.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The home and dashboard indicators over SOAP: the evaluations a user made and received per
    /// functionality, this month's results against the goals, and the client portfolio visited,
    /// for the user ("Usuario") or the user's team ("Equipe").
    /// </summary>
    [Collection("Servidor")]
    public class IndicadoresTests
    {
        public IndicadoresTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void IndicadoresDoUsuarioEDaEquipeContamAsAvaliacoesDoMesContraAsMetas()
        {
            var cena = new Cena();
            int e = cena.Empresa.Id, promotor = cena.Executor.Id, supervisor = cena.Supervisor.Id;
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = promotor, IdSuperior = supervisor });
            var outroCliente = cena.NovoCliente();
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = promotor, IdCliente = cena.Cliente.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = promotor, IdCliente = outroCliente.Id });
            cena.Avaliacao(901, DateTime.Today, idAvaliado: supervisor);
            cena.Avaliacao(901, DateTime.Today);
            cena.Avaliacao(902, DateTime.Today);
            // Created with the scene's executor like the others, then rewritten below through the
            // data context so that the supervisor made it and the promotor only received it.
            var recebida = cena.Avaliacao(901, DateTime.Today, idAvaliado: promotor);
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<WellaNix.Avaliacoes.Avaliacao>().Find(recebida.Id).IdExecutor = supervisor;
                contexto.SaveChanges();
            }
            // Goals of 4 and 2 for two goal types this month; they are the denominators in the
            // dashboard and the ranking.
            Cadastro.Salvar(new Meta { IdUsuario = promotor, IdEmpresa = e, ValorMeta = 4, IdTipoMeta = 1900, DataReferencia = DateTime.Today });
            Cadastro.Salvar(new Meta { IdUsuario = promotor, IdEmpresa = e, ValorMeta = 2, IdTipoMeta = 1901, DataReferencia = DateTime.Today });
            var s = Cena.Servico;

            var home = s.SelectIndicadoresHome(e, promotor, null);
            Assert.True(home.Sucesso, home.Mensagem);
            // Coaching counts 3, two made by the promotor plus one received; the lone evaluation
            // of the other type counts 1 and DizAi stays 0.
            Assert.Equal(new[] { "Coaching:3", "Pesquisa:1", "DizAi:0" }, home.Data.Select(i => i.TipoIndicador + ":" + i.Total).ToArray());
            Assert.Equal(new[] { "Realizadas:2", "Recebidas:1" }, home.Data[0].ListaIndicadorHomeDetalhe.Select(d => d.Tipo + ":" + d.Quantidade).ToArray());
            // Filtered to the second client, which holds none of the evaluations, every total is
            // expected to be 0.
            Assert.All(s.SelectIndicadoresHome(e, promotor, new[] { outroCliente.Id }).Data, i => Assert.Equal(0, i.Total));

            foreach (var (usuario, tipo) in new[] { (promotor, "Usuario"), (supervisor, "Equipe") })
            {
                var dash = s.SelectIndicadoresDashBoard(e, usuario, tipo);
                Assert.True(dash.Sucesso, dash.Mensagem);
                // The dashboard counts only what the promotor made, 2 and 1, against the goals 4
                // and 2.
                Assert.Equal(new[] { "Coaching 2 2 / 4", "Pesquisa 1 1 / 2", "DizAi 0 0 / 0" }, dash.Data.Select(i => i.Indicador + " " + i.Valor + " " + i.MetaReal).ToArray());
                var clientes = s.SelectIndicadoresHomeCliente(e, usuario, tipo);
                Assert.True(clientes.Sucesso, clientes.Mensagem);
                // Two clients in the portfolio, only one of them visited.
                Assert.Equal(new[] { "Carteira 2", "Visitados 1" }, clientes.Data.Select(i => i.Titulo + " " + i.Valor).ToArray());
            }

            var rank = s.SelectRankMetaRealHome(e, promotor, "Usuario");
            Assert.True(rank.Sucesso, rank.Mensagem);
            // Porcentagem is realized over goal times 100, so 2/4 and 1/2 both give 50; a goal of
            // 0 is expected to give 0 rather than fail.
            Assert.Equal(new[] { "C Coaching 2/4 50", "P Pesquisa 1/2 50", "D DizAi 0/0 0" }, rank.Data.Select(r => r.Letra + " " + r.Nome + " " + r.Realizado + "/" + r.Meta + " " + r.Porcentagem).ToArray());
            var equipe = Assert.Single(s.SelectRankMetaRealHome(e, supervisor, "Equipe").Data);
            // The team view has one row per team member: 3 realized over 6 of goal (4 + 2), again
            // 50.
            Assert.Equal(new object[] { cena.Executor.Nome, "U", 3, 6, 50 }, new object[] { equipe.Nome, equipe.Letra, equipe.Realizado, equipe.Meta, equipe.Porcentagem });

            // Any other kind than "Usuario" or "Equipe" runs no query and answers an empty list.
            Assert.Empty(s.SelectIndicadoresDashBoard(e, promotor, "Outro").Data);
        }

        [Fact]
        public void DashBoardEPainelDevolvemAPaginaDaEmpresaOuOErro()
        {
            var cena = new Cena();
            Cadastro.Salvar(new DashBoard { Pagina = "<div>dash</div>", IdEmpresa = cena.Empresa.Id });
            Cadastro.Salvar(new Painel { Pagina = "<div>painel</div>", IdEmpresa = cena.Empresa.Id });

            var dash = Cena.Servico.SelectDashBoard(cena.Empresa.Id, cena.Executor.Id);
            var painel = Cena.Servico.SelectPaginaPainel(cena.Empresa.Id, cena.Executor.Id);

            Assert.True(dash.Sucesso, dash.Mensagem);
            Assert.Equal("<div>dash</div>", dash.Data);
            Assert.True(painel.Sucesso, painel.Mensagem);
            Assert.Equal("<div>painel</div>", painel.Data);
            // A fresh company with no DashBoard row must answer Sucesso false with the fixed
            // message.
            var semPagina = Cena.Servico.SelectDashBoard(Cadastro.Empresa().Id, cena.Executor.Id);
            Assert.False(semPagina.Sucesso);
            Assert.Equal("erro ao retornar DashBoard!", semPagina.Mensagem);
        }
    }
}
