/*
 * Seeds sales and team data through the Vendas and Equipe helpers and checks the other panels of
 * the service exposed by PainelEquipeTests.Servico. Visit and order effectiveness are checked
 * together with one user's event timeline. The sales panel is checked top-down, from supervisor to
 * seller to client and from subcategory to product. The activity and clock panels are checked
 * against hand-made evaluations, game points, form answers, work hours and clock marks. Money
 * values are traced from the quantities and prices given to Pedir.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Avaliacoes;
using WellaNix.Game;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// ServiceWebPainel's other panels over SOAP: visit and order effectiveness with a user's
    /// timelines, the sales panel by seller, client and product with their drill-downs, the
    /// activity panel (feed, game ranking, forms answered) and the clock panels (notes, map, stores).
    /// </summary>
    [Collection("Servidor")]
    public class PainelTests
    {
        /// <summary>
        /// Takes the shared server fixture of the Servidor collection but keeps nothing from it.
        /// </summary>
        public PainelTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void EfetividadeDeVisitasEPedidosComALinhaDoTempo()
        {
            var vendas = new Vendas();
            var v = vendas.V;
            DateTime dia = DateTime.Today;
            var ana = v.Usuario(EnumTipoCargo.Promotor);
            var bia = v.Usuario(EnumTipoCargo.Promotor);
            var l1 = v.Cliente(); var l2 = v.Cliente();
            // A has two planned stores and visits only l1, which gives her 1 of 2; B is planned
            // nowhere.
            v.Planejar(ana, l1, dia);
            v.Planejar(ana, l2, dia);
            // The visit starts at 08:00, and the 30 puts its check-out at 08:30, as the timeline
            // asserts.
            v.Visitar(ana, l1, dia.AddHours(8), 30);
            // One order at l1: one unit of a product at 10.
            var pedido = vendas.Pedir(ana, l1, (v.Produto(), 1, 10m));
            var s = PainelEquipeTests.Servico;
            int e = vendas.E;

            var efetividade = s.SelectPainelEfetividade(ana.Id, e, null, null, new[] { v.Filial.Id }, null, null, dia, dia);
            Assert.True(efetividade.Sucesso, efetividade.Mensagem);
            // Both sides are sorted because row order is not checked. A's 1 of 2 gives 50.00, and
            // B has no visits and 0.00.
            Assert.Equal(new[] { ana.Nome + " 2 1 50.00", bia.Nome + " 0 0 0.00" }.OrderBy(l => l), Equipe.Linhas(efetividade.Data, "Usuario", "VisitasAgendadas", "VisitasRealizadas", "Efetividade").OrderBy(l => l));
            // The events returned are A's, whose id is the third argument; B's id goes first.
            var linha = s.SelectLinhaTempoUsuario(bia.Id, e, ana.Id, dia, dia);
            Assert.True(linha.Sucesso, linha.Mensagem);
            Assert.Equal(new[] { "Check-In " + l1.Nome, "Check-Out " + l1.Nome }, linha.Data.Select(l => l.Evento).ToArray());
            Assert.Equal(dia.AddHours(8.5), linha.Data[1].DataEvento);

            var pedidos = s.SelectPainelEfetividadePedido(ana.Id, e, null, null, null, new[] { ana.Id }, null, dia, dia);
            Assert.True(pedidos.Sucesso, pedidos.Mensagem);
            // One visit, one visit with an order and one order give 100.00.
            Assert.Equal(new[] { ana.Nome + " 1 1 1 100.00" }, Equipe.Linhas(pedidos.Data, "Usuario", "Visitas", "VisitasComPedido", "Pedidos", "Efetividade"));
            var comPedido = s.SelectLinhaTempoUsuarioPedido(bia.Id, e, ana.Id, dia, dia);
            Assert.True(comPedido.Sucesso, comPedido.Mensagem);
            // Only the first word of each event is compared: check-in, check-out, then the order.
            // The order event also names its number and client.
            Assert.Equal(new[] { "Check-In", "Check-Out", "Pedido" }, comPedido.Data.Select(l => l.Evento.Split(' ')[0]).ToArray());
            Assert.Equal("Pedido " + pedido.NumeroPedido + " " + l1.Nome, comPedido.Data[2].Evento);
        }

        [Fact]
        public void PainelDeVendasPorVendedorClienteEProduto()
        {
            var vendas = new Vendas();
            var v = vendas.V;
            DateTime dia = DateTime.Today;
            var chefe = v.Usuario(EnumTipoCargo.Supervisor);
            var ana = v.Usuario(EnumTipoCargo.Promotor, chefe);
            var bia = v.Usuario(EnumTipoCargo.Promotor, chefe);
            var l1 = v.Cliente(); var l2 = v.Cliente();
            var arroz = v.Produto(); var feijao = v.Produto();
            // A sells 2×10 plus 1×5 = 25 at l1 and 1×10 = 10 at l2, 35 in all. B sells 4×5 = 20 at
            // l1. The supervisor total is 55.
            vendas.Pedir(ana, l1, (arroz, 2, 10m), (feijao, 1, 5m));
            vendas.Pedir(ana, l2, (arroz, 1, 10m));
            vendas.Pedir(bia, l1, (feijao, 4, 5m));
            var s = PainelEquipeTests.Servico;
            int e = vendas.E;

            var supervisores = s.SelectHierarquiaVendedor(chefe.Id, e, null, null, null, null, null, dia, dia);
            Assert.True(supervisores.Sucesso, supervisores.Mensagem);
            Assert.Equal(new[] { chefe.Nome + " 55.00" }, supervisores.Data.Select(h => h.Descricao + " " + h.ValorFaturamento.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            // Drilling into the supervisor splits 55 into A's 35 and B's 20.
            var vendedores = s.SelectPainelVendedorPorSupervisor(chefe.Id, e, chefe.Id, dia, dia);
            Assert.Equal(new[] { 35m, 20m }, vendedores.Data.OrderBy(h => h.IdHierarquia).Select(h => h.ValorFaturamento).ToArray());
            // Filtering the client hierarchy by A returns A's own id.
            Assert.Equal(new[] { ana.Id }, s.SelectHierarquiaCliente(chefe.Id, e, null, null, null, new[] { ana.Id }, null, dia, dia).Data.Select(h => h.IdHierarquia).ToArray());
            // A's clients: l1 with 25 and l2 with 10.
            var clientes = s.SelectPainelClientePorVendedor(chefe.Id, e, ana.Id, dia, dia);
            Assert.True(clientes.Sucesso, clientes.Mensagem);
            Assert.Equal(new[] { 25m, 10m }, clientes.Data.OrderBy(h => h.IdHierarquia).Select(h => h.ValorFaturamento).ToArray());
            var categorias = s.SelectHierarquiaProduto(chefe.Id, e, null, null, null, null, null, dia, dia);
            Assert.True(categorias.Sucesso, categorias.Mensagem);
            Assert.Equal(new[] { arroz.IdSubCategoria, feijao.IdSubCategoria }, categorias.Data.Select(h => h.IdHierarquia).OrderBy(i => i).ToArray());
            // Feijão across both sellers is A's 1×5 plus B's 4×5 = 25, formatted without decimals.
            var produtos = s.SelectPainelProdutoPorSubCategoria(chefe.Id, e, feijao.IdSubCategoria, dia, dia);
            Assert.Equal(new[] { feijao.Nome + " 25" }, produtos.Data.Select(h => h.Descricao + " " + h.ValorFaturamento.ToString("0.##")).ToArray());
            // The next day has no orders, so the hierarchy is empty.
            Assert.Empty(s.SelectHierarquiaVendedor(chefe.Id, e, null, null, null, null, null, dia.AddDays(1), dia.AddDays(1)).Data);
        }

        [Fact]
        public void PainelDeAtividadesRankingEFormularios()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A"); var bia = q.Usuario("B");
            var loja = q.Loja("L1");
            // A's visit stays a plain evaluation; B's is turned into a coaching of A just below.
            var visita = q.Visitar(ana, loja, dia.AddHours(9));
            var coaching = q.Visitar(bia, loja, dia.AddHours(10));
            // The evaluation type and evaluated user are set straight through the data context
            // after Visitar created the evaluation.
            using (var contexto = new SydeRo.Context())
            {
                var a = contexto.Set<Avaliacao>().Find(coaching.IdAvaliacao);
                a.IdTipoAvaliacao = (int)EnumTipoFuncionalidade.Coaching;
                a.IdAvaliado = ana.Id;
                contexto.SaveChanges();
            }
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = Cadastro.Unico("Pesquisa "), IdEmpresa = q.E, IdTipoFormulario = (int)EnumTipoFormulario.PesquisaUnificada });
            var passo = Cadastro.Salvar(new WellaNix.Formularios.Passo { Nome = "Passo" });
            var pergunta = Cadastro.Salvar(new WellaNix.Formularios.Questionario { Nome = "Pergunta", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao });
            // One answer to the survey question on A's visit makes the form's single survey row.
            Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = visita.IdAvaliacao, IdAvaliacaoCliente = visita.Id, IdQuestionario = pergunta.Id, Resposta = "Sim" });
            // Only points dated on the queried day count: B has 25 and A has 10, while A's 99 from
            // three days earlier is left out.
            var jogo = Cadastro.Salvar(new PontuacaoGame { IdEmpresa = q.E, Pontuacao = 10, IdIndicador = (int)EnumIndicadorGame.AderenciaPesquisa });
            Cadastro.Salvar(new PontuacaoGameUsuario { IdPontuacaoGame = jogo.Id, IdUsuario = ana.Id, Pontuacao = 10, DataReferencia = dia });
            Cadastro.Salvar(new PontuacaoGameUsuario { IdPontuacaoGame = jogo.Id, IdUsuario = bia.Id, Pontuacao = 25, DataReferencia = dia });
            Cadastro.Salvar(new PontuacaoGameUsuario { IdPontuacaoGame = jogo.Id, IdUsuario = ana.Id, Pontuacao = 99, DataReferencia = dia.AddDays(-3) });

            var painel = PainelEquipeTests.Servico.SelectPainel(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, null, null, dia, dia);
            Assert.True(painel.Sucesso, painel.Mensagem);
            // The coaching row comes first, with B as executor and A evaluated; the plain visit
            // has no evaluated user.
            Assert.Equal(new[] { "901 " + bia.Nome + " " + ana.Nome, "902 " + ana.Nome + " " }, painel.Data.ListaAtividades.Select(a => a.IdTipoAvaliacao + " " + a.Executor + " " + a.Avaliado).ToArray());
            Assert.Equal(new[] { bia.Nome + " 25", ana.Nome + " 10" }, painel.Data.ListaRankingGame.Select(r => r.Usuario + " " + r.Pontuacao.ToString("0")).ToArray());
            Assert.EndsWith("B.png", painel.Data.ListaRankingGame[0].ImagemUsuario);
            var pesquisa = Assert.Single(painel.Data.ListaFormularioPesquisa);
            // One form, answered once in one evaluation, pointing back to A's visit.
            Assert.Equal(new object[] { formulario.Nome, 1, 1, visita.IdAvaliacao }, new object[] { pesquisa.Formulario, pesquisa.Quantidade, pesquisa.TotalAvaliacao, pesquisa.IdAvaliacao });
            // No coaching form was answered, so that list is empty.
            Assert.Empty(painel.Data.ListaFormularioCoaching);
            // A single form answered gives its total.
            Assert.Equal(1, painel.Data.TotalPesquisa);
        }

        [Fact]
        public void PainelDoPontoSeuMapaEAsLojas()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A"); var bia = q.Usuario("B");
            var loja = q.Loja("L1");
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = ana.Id, IdCliente = loja.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = bia.Id, IdCliente = loja.Id });
            // DayOfWeek counts Sunday as 0, so adding 1 stores the weekday starting from 1. Both
            // users work 08:00 to 17:00 today.
            Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = ana.Id, DiaSemana = (int)dia.DayOfWeek + 1, HoraInicio = "08:00", HoraTermino = "17:00" });
            Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = bia.Id, DiaSemana = (int)dia.DayOfWeek + 1, HoraInicio = "08:00", HoraTermino = "17:00" });
            // A clocks in at 08:10, ten minutes after her 08:00 start; B has no clock marks.
            q.Ponto(ana, dia, "08:10", "17:05");
            q.Visitar(ana, loja, dia.AddHours(9));
            var s = PainelEquipeTests.Servico;

            var ponto = s.SelectPainelPonto(ana.Id, q.E, null, new[] { q.Cargo.Id }, dia);
            Assert.True(ponto.Sucesso, ponto.Mensagem);
            // A's two marks come back as shift start and shift end, each with GPS.
            Assert.Equal(new[] { "08:10 Turno Inicio Sim", "17:05 Turno Termino Sim" }, ponto.Data.Select(p => p.Hora + " " + p.TipoApontamento + " " + p.TipoLocalIntermediario + " " + p.GPS).ToArray());
            Assert.EndsWith("A.png", ponto.Data[0].Imagem);
            var mapa = s.SelectPainelPontoMapa(ana.Id, q.E, new[] { ana.Id }, null, dia);
            Assert.True(mapa.Sucesso, mapa.Mensagem);
            // The map merges clock marks and store visits in time order: 08:10, the 09:00 visit,
            // then 17:05.
            Assert.Equal(new[] { "08:10 Ponto", "09:00 PDV", "17:05 Ponto" }, mapa.Data.Select(m => m.Hora + " " + m.Tipo).ToArray());
            // The store point carries the store's name and address.
            Assert.Equal(new[] { loja.Nome, "Rua A, 1 - Centro, Santos/SP" }, new[] { mapa.Data[1].Nome, mapa.Data[1].Endereco });
            var setor = s.SelectPainelPontoSetor(q.E, null, new[] { loja.Id }, dia);
            Assert.True(setor.Sucesso, setor.Mensagem);
            // Per user of the store, A started at 08:10 after the 08:00 shift start and is marked
            // late with GPS 1, while B has not started. Both rows count the store's two users.
            Assert.Equal(new[] { ana.Nome + " Sim 08:10 Atrasado 1 2", bia.Nome + " Não --:--  0 2" }, setor.Data.Select(p => p.NomeUsuario + " " + p.IniciouTurno + " " + p.HoraApontamento + " " + p.AderenciaTurno + " " + p.AderenciaGPS + " " + p.QtdeUsuarioCliente).ToArray());
            // The shift text joins the work-hour start and end.
            Assert.Equal("08:00 - 17:00", setor.Data[0].Turno);
        }
    }
}
