/*
 * Checks a set of ServiceWebRelatorio reports through a SOAP channel against rows the test data is
 * built from. Each test starts a fresh Equipe, which supplies the company id E, its branch, role,
 * users, stores, visits and answered forms. Cadastro.Salvar stores the remaining entities, and
 * each test then calls the reports for today only. The assertions compare whole report columns or
 * joined rows with the values that were seeded. That way a wrong join, filter or aggregate shows
 * up as a changed row rather than an empty result.
 */
using System;
using System.Linq;
using BririRex.Web.Relatorio;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Game;
using WellaNix.Global;
using WellaNix.SolicitacaoMaterials;
using WellaNix.Usuarios;
using WellaNix.Versao;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// ServiceWebRelatorio's reports of its fifth piece over SOAP: the campaign stock, check-outs and
    /// photo album, editable forms' e-mails, material requests, moods, the Sydezo campaign accesses
    /// and results, basket counts, the Nortalor store services and the advisor's agenda.
    /// </summary>
    [Collection("Servidor")]
    public class Relatorios5Tests
    {
        /// <summary>
        /// xUnit hands in the fixture shared by the "Servidor" collection, so the service is
        /// running before any test here calls it; the class keeps no reference to the fixture.
        /// </summary>
        public Relatorios5Tests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Every read of this property calls Soap.Canal again, so each test reads it once into a
        /// local; Relatorios6Tests reuses it as well.
        /// </summary>
        public static IServiceWebRelatorio Servico => Soap.Canal<IServiceWebRelatorio>("ServiceWebRelatorio.svc");

        /// <summary>
        /// Seeds a 45-minute visit with a stock answer of 12 for one product and a photo on the
        /// visit's evaluation, then reads the stock, check-out and photo album reports.
        /// </summary>
        [Fact]
        public void EstoqueCheckOutsEAlbumDaCampanha()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var loja = q.Loja("L1");
            var visita = q.Visitar(ana, loja, dia.AddHours(9), 45);
            var wafer = new WebGrafico1.Visitas().Produto();
            // The item hangs off a freshly answered EstoqueFisico questionnaire, which is where
            // the stock report takes the 12 from.
            Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = q.Responder(visita, EnumTipoFormulario.EstoqueFisico, "").Id, IdProduto = wafer.Id, EstoqueFisico = 12 });
            // The photo record links to the evaluation by GUID, not by id, so the evaluation row
            // is loaded to read its GUID.
            var avaliacao = new SydeRo.Context().Set<Avaliacao>().Find(visita.IdAvaliacao);
            Cadastro.Salvar(new AvaliacaoImagem { GUID = Guid.NewGuid().ToString(), GUIDAvaliacao = avaliacao.GUID, Imagem = "gondola.jpg", IdTipoIndicadorAvaliacaoImagem = 1404 });
            var s = Servico;
            int[] cargo = { q.Cargo.Id };

            var estoque = s.SelectRelatorioEstoqueWaferCampanhaNatal2024(q.E, ana.Id, null, null, null, null, null, null, null, null, cargo, dia, dia);
            Assert.True(estoque.Sucesso, estoque.Mensagem);
            Assert.Equal(new[] { wafer.Nome }, Equipe.Coluna(estoque.Data, "Produto"));
            Assert.Equal(12m, Convert.ToDecimal(estoque.Data.Tables[0].Rows[0]["EstoqueFisico"]));
            var checkOuts = s.SelectRelatorioFarraialCheckOuts(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, null, new[] { ana.Id }, null, dia, dia);
            Assert.True(checkOuts.Sucesso, checkOuts.Mensagem);
            // The visit was created with 45 as its last argument, and the check-out report returns
            // that as the text "45" in Minutos.
            Assert.Equal(new[] { "45" }, Equipe.Coluna(checkOuts.Data, "Minutos"));
            var album = s.SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(q.E, ana.Id, null, null, null, null, null, null, null, null, cargo, dia, dia);
            Assert.True(album.Sucesso, album.Mensagem);
            Assert.Equal(new[] { "gondola.jpg" }, Equipe.Coluna(album.Data, "Imagem"));
            // The same album query with role id 0 matches no user's role, so the seeded photo must
            // disappear; this shows the role filter is applied.
            Assert.Empty(Equipe.Coluna(s.SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(q.E, ana.Id, null, null, null, null, null, null, null, null, new[] { 0 }, dia, dia).Data, "Imagem"));
        }

        /// <summary>
        /// Seeds one editable form with two logged e-mails and one mood per user, then checks that
        /// the e-mail report honours the branch filter and that the mood report honours the user
        /// filter.
        /// </summary>
        [Fact]
        public void EmailsDosFormulariosEditaveisEHumorDosUsuarios()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            // naFilial: false keeps bia outside the team's branch, so her logged e-mail must fall
            // out of the branch-filtered e-mail report.
            var ana = q.Usuario("A"); var bia = q.Usuario("B", naFilial: false);
            var formulario = Cadastro.Salvar(new FormularioEditavel { Nome = Cadastro.Unico("Laudo "), IdEmpresa = q.E, IdCliente = q.Loja("L1").Id, IdExecutor = ana.Id });
            Cadastro.Salvar(new FormularioEditavelLogEmail { IdFormularioEditavel = formulario.Id, IdUsuario = ana.Id, Email = "gerente@loja.com" });
            Cadastro.Salvar(new FormularioEditavelLogEmail { IdFormularioEditavel = formulario.Id, IdUsuario = bia.Id, Email = "outro@loja.com" });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1215 });
            Cadastro.Salvar(new Humor { IdUsuario = ana.Id, IdEmpresa = q.E, IdTipoHumor = (int)EnumTipoHumor.Feliz, IdJsonRetorno = json.Id, Observacao = "Bom dia" });
            Cadastro.Salvar(new Humor { IdUsuario = bia.Id, IdEmpresa = q.E, IdTipoHumor = (int)EnumTipoHumor.Triste, IdJsonRetorno = json.Id });
            var s = Servico;

            var emails = s.SelectFormularioEditavelLogEmail(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, null, null, dia, dia);
            Assert.True(emails.Sucesso, emails.Mensagem);
            // Only ana's e-mail row survives the filter on q.Filial; the expected string is the
            // form name and the address joined by a space.
            Assert.Equal(new[] { formulario.Nome + " gerente@loja.com" }, Equipe.Linhas(emails.Data, "Formulario", "Email"));
            var humor = s.SelectHumorUsuario(q.E, new[] { ana.Id }, dia, dia);
            Assert.True(humor.Sucesso, humor.Mensagem);
            // Filtering by ana alone returns her Feliz mood with its note; bia's mood has no note
            // and is left out by the filter.
            Assert.Equal(new[] { "Feliz Bom dia" }, Equipe.Linhas(humor.Data, "Humor", "Observacao"));
            // A null user list applies no user filter, so both seeded moods come back as two rows.
            Assert.Equal(2, Equipe.Coluna(s.SelectHumorUsuario(q.E, null, dia, dia).Data, "Usuario").Length);
        }

        /// <summary>
        /// Builds two material requests for one store and reads them as a list, as an Excel data
        /// set, as items by request number and as items by request id.
        /// </summary>
        [Fact]
        public void SolicitacoesDeMaterialPorPedidoEPorItem()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var loja = q.Loja("L1");
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            var categoria = Cadastro.Salvar(new CategoriaMaterial { Nome = "Limpeza", Descricao = "Limpeza", IdEmpresa = q.E });
            Material Material(string nome) => Cadastro.Salvar(new Material { Nome = nome, IdEmpresa = q.E, IdCategoriaMaterial = categoria.Id });
            // Saves a request waiting for approval and then one item per tuple; each item keeps
            // its own quantity and unit value.
            SolicitacaoMaterial Solicitar(int numero, params (Material m, int qtde, decimal valor)[] itens)
            {
                var sm = Cadastro.Salvar(new SolicitacaoMaterial { IdUsuario = ana.Id, IdCliente = loja.Id, IdEmpresa = q.E, IdJsonRetorno = json.Id, NumeroSolicitacao = numero, IdStatusSolicitacaoMaterial = (int)EnumStatusSolicitacaoMaterial.AguardandoAprovacao, Observacao = "Urgente" });
                foreach (var i in itens)
                    Cadastro.Salvar(new SolicitacaoMaterialItem { IdSolicitacaoMaterial = sm.Id, IdMaterial = i.m.Id, Quantidade = i.qtde, Valor = i.valor });
                return sm;
            }
            Material sabao = Material("Sabão"), vassoura = Material("Vassoura");
            // Request 701 has 2 soap at 5 and 1 broom at 20, so the list expects quantity 2+1=3
            // and value 2×5+1×20=30.
            var primeira = Solicitar(701, (sabao, 2, 5m), (vassoura, 1, 20m));
            Solicitar(702, (sabao, 1, 5m));
            var s = Servico;
            int[] lojas = { loja.Id };

            var lista = s.SelectRelatorioSolicitacaoMaterial(q.E, ana.Id, lojas, null, dia, dia, 0);
            Assert.True(lista.Sucesso, lista.Mensagem);
            // The last argument 0 returns both requests in number order, which is why the first
            // row is checked against primeira's id below.
            Assert.Equal(new[] { "701 3 30 AguardandoAprovacao", "702 1 5 AguardandoAprovacao" }, lista.Data.Select(l => $"{l.NumeroSolicitacao} {l.Quantidade} {l.SomaValor:0} {l.DescricaoStatusSolicitacaoMaterial}").ToArray());
            Assert.Equal(primeira.Id, lista.Data[0].IdSolicitacaoMaterial);
            // Passing 702 as the last argument narrows the Excel data set to that request; its
            // first table is named "Por Cliente".
            var excel = s.SelectRelatorioSolicitacaoMaterialExcel(q.E, ana.Id, lojas, new[] { ana.Id }, dia, dia, 702);
            Assert.True(excel.Sucesso, excel.Mensagem);
            Assert.Equal("Por Cliente", excel.Data.Tables[0].TableName);
            Assert.Equal(new[] { "702" }, Equipe.Coluna(excel.Data, "NumeroSolicitacao"));
            // This call selects the request by its number 701, while the WEB variant below selects
            // it by the saved id.
            var itens = s.SelectRelatorioSolicitacaoMaterialItem(q.E, ana.Id, lojas, null, dia, dia, 701);
            Assert.True(itens.Sucesso, itens.Mensagem);
            Assert.Equal(new[] { "Sabão", "Vassoura" }, Equipe.Coluna(itens.Data, "Item"));
            var web = s.SelectRelatorioSolicitacaoMaterialItemWEB(q.E, ana.Id, lojas, null, dia, dia, primeira.Id);
            Assert.True(web.Sucesso, web.Mensagem);
            // Each row carries the material's category; soap's value is 2×5=10 and the broom's is
            // 1×20=20.
            Assert.Equal(new[] { "Limpeza Sabão 2 10", "Limpeza Vassoura 1 20" }, web.Data.Select(i => $"{i.Categoria} {i.Item} {i.Quantidade} {i.SomaValor:0}").ToArray());
            // Tomorrow has no requests, so the list must come back empty; this shows the date
            // range is applied.
            Assert.Empty(s.SelectRelatorioSolicitacaoMaterial(q.E, ana.Id, lojas, null, dia.AddDays(1), dia.AddDays(1), 0).Data);
        }

        /// <summary>
        /// Wires a network with a campaign to a flag, gives ana two syncs, both flag stores and one
        /// order, and stores campaign results for two users.
        /// </summary>
        [Fact]
        public void AcessosPositivacaoEResultadosDaCampanhaSydezo()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A"); var bia = q.Usuario("B");
            var rede = Cadastro.Salvar(new Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = q.E });
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = Cadastro.Unico("Bandeira "), IdEmpresa = q.E, IdRede = rede.Id });
            // This flag has no network and so no campaign, which is why SelectBandeirasCampanhas
            // must return only the first flag.
            Cadastro.Salvar(new Bandeira { Nome = Cadastro.Unico("Sem campanha "), IdEmpresa = q.E });
            Cadastro.Salvar(new Campanha { Nome = "Natal", IdEmpresa = q.E, IdRede = rede.Id, DataInicio = dia });
            var l1 = q.Loja("L1"); var l2 = q.Loja("L2");
            // Equipe creates stores without a flag, so both are updated through the context and
            // saved before any report reads them.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Cliente>().Find(l1.Id).IdBandeira = bandeira.Id;
                contexto.Set<Cliente>().Find(l2.Id).IdBandeira = bandeira.Id;
                contexto.SaveChanges();
            }
            foreach (var l in new[] { l1, l2 })
                Cadastro.Salvar(new UsuarioCliente { IdUsuario = ana.Id, IdCliente = l.Id });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            // Two syncs on the same day, at 8:00 and 12:00, are what the access reports count as
            // Acessos 2.
            foreach (var hora in new[] { 8, 12 })
                Cadastro.Salvar(new Sincronismo { IdUsuario = ana.Id, IdJsonRetorno = json.Id, DataEnvio = dia.AddHours(hora) });
            var vendas = new WebGrafico2.Vendas();
            var pedido = vendas.Pedir(ana, l1);
            // The order is moved to q.E so that the positivation report, filtered by this company,
            // can see it.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<WellaNix.Pedidos.Pedido>().Find(pedido.Id).IdEmpresa = q.E;
                contexto.SaveChanges();
            }
            // Objetivo and Total are stored as strings, and the result report returns Total as
            // text.
            Cadastro.Salvar(new MetaApuracao { IdUsuario = ana.Id, IdEmpresa = q.E, IdFilial = q.Filial.Id, Objetivo = "100", Total = "250" });
            Cadastro.Salvar(new MetaApuracao { IdUsuario = bia.Id, IdEmpresa = q.E, IdFilial = q.Filial.Id, Objetivo = "90", Total = "80" });
            var s = Servico;

            var bandeiras = s.SelectBandeirasCampanhas(q.E);
            Assert.True(bandeiras.Sucesso, bandeiras.Mensagem);
            Assert.Equal(new[] { bandeira.Nome }, bandeiras.Data.Select(b => b.Nome).ToArray());
            var acessos = s.SelectAcessosSydezo(q.E, null, new[] { bandeira.Id }, null, new[] { q.Cargo.Id }, dia, dia);
            Assert.True(acessos.Sucesso, acessos.Mensagem);
            Assert.Equal(new[] { ana.Nome + " 2" }, Equipe.Linhas(acessos.Data, "Usuario", "Acessos"));
            var positivacao = s.SelectAcessosPositivacaoSydezo(q.E, null, new[] { rede.Id }, null, null, null, dia, dia);
            Assert.True(positivacao.Sucesso, positivacao.Mensagem);
            var linha = positivacao.Data.Tables[0].Rows[0];
            // ana is linked to two stores and has an order at only one, so Positivacao is 1/2 =
            // 50.
            Assert.Equal(new object[] { ana.Nome, 2, 2, 1, 50m }, new object[] { linha["Usuario"], Convert.ToInt32(linha["Acessos"]), Convert.ToInt32(linha["Lojas"]), Convert.ToInt32(linha["LojasPositivadas"]), Convert.ToDecimal(linha["Positivacao"]) });
            // Filtering on the flag keeps only ana's 250 in the "Promotor" table; bia has no link
            // to the flag's stores.
            var resultado = s.SelectResultadoSydezo(q.E, bandeira.Id, true, false, false, false, null, null);
            Assert.True(resultado.Sucesso, resultado.Mensagem);
            Assert.Equal("Promotor", resultado.Data.Tables[0].TableName);
            Assert.Equal(new[] { "250" }, Equipe.Coluna(resultado.Data, "Total"));
            // With flag 0 and every switch false, both users' totals come back, ana's first.
            Assert.Equal(new[] { "250", "80" }, Equipe.Coluna(s.SelectResultadoSydezo(q.E, 0, false, false, false, false, null, null).Data, "Total"));
            // Turning on the last switch with flag 0 empties the Total column.
            Assert.Empty(Equipe.Coluna(s.SelectResultadoSydezo(q.E, 0, false, false, false, true, null, null).Data, "Total"));
        }

        /// <summary>
        /// Seeds a 50-minute visit whose generic execution form counts 14 baskets, and reads the
        /// basket count and the store service reports.
        /// </summary>
        [Fact]
        public void ContagemDeCestosEAtendimentosNortalor()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var loja = q.Loja("L1");
            var visita = q.Visitar(ana, loja, dia.AddHours(9), 50);
            var cestos = Cadastro.Salvar(new Item { Nome = "Cestos", IdEmpresa = q.E });
            // The count is stored on an Item rather than a product, yet the basket report still
            // shows it under its Produto column.
            Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = q.Responder(visita, EnumTipoFormulario.ExecucaoGenerica, "").Id, IdItem = cestos.Id, Quantidade = 14 });
            var s = Servico;

            var contagem = s.SelectRelatorioAnaliticoContagemCestos(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, null, new[] { ana.Id }, null, dia, dia);
            Assert.True(contagem.Sucesso, contagem.Mensagem);
            Assert.Equal(new[] { "Cestos 14" }, Equipe.Linhas(contagem.Data, "Produto", "Quantidade"));
            var atendimentos = s.SelectRelatorioAnaliticoAtendimentoNortalor(q.E, ana.Id, null, null, null, new[] { q.Cargo.Id }, new[] { ana.Id }, null, null, new[] { loja.Id }, dia, dia);
            Assert.True(atendimentos.Sucesso, atendimentos.Mensagem);
            Assert.Equal("Atendimento", atendimentos.Data.Tables[0].TableName);
            // TempoLoja in the "Atendimento" table comes from the visit's 50-minute length.
            Assert.Equal(new[] { loja.Nome + " 50" }, Equipe.Linhas(atendimentos.Data, "Cliente", "TempoLoja"));
        }

        /// <summary>
        /// Plans two stores in ana's agenda, visits only the first and justifies the second, then
        /// checks the advisor agenda report.
        /// </summary>
        [Fact]
        public void AgendaDoAdvisorComVisitasEJustificativas()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var l1 = q.Loja("L1"); var l2 = q.Loja("L2");
            var agenda = q.Agenda(ana, dia);
            q.Planejar(agenda, l1, 1);
            q.Planejar(agenda, l2, 2);
            q.Visitar(ana, l1, dia.AddHours(9));
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "Escola fechada", IdEmpresa = q.E });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = ana.Id, IdCliente = l2.Id, IdTipoAgendaJustificativa = tipo.Id, Justificativa = "Feriado local" });

            var advisor = Servico.SelectRelatorioAgendaAdvisor(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, null, null, dia, dia);
            Assert.True(advisor.Sucesso, advisor.Mensagem);
            // The visited store shows "Sim" with an empty justification, which leaves a trailing
            // space in the joined row; the skipped store shows "Não" with its justification text.
            Assert.Equal(new[] { l1.Nome + " Sim ", l2.Nome + " Não Feriado local" }, Equipe.Linhas(advisor.Data, "Nome da Escola", "Realizado", "Justificativa"));
        }
    }
}
