/*
 * Integration tests that post JSON payloads to the app's ServiceAppEnvio endpoints on the server
 * shared by the "Servidor" collection, then open a new SydeRo.Context to check the rows that were
 * stored. Each test builds its own company, user and records through Cadastro, with names and
 * codes made distinct by Cadastro.Unico, so later queries can filter by this run's ids or GUIDs.
 * Idempotency is checked the same way throughout: the same payload, with the same GUIDs, is posted
 * more than once, and then Single is called on the GUID, which throws if a second row was created.
 * Dates travel as day/month/year strings.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.AvaliacaoImovels;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Answers the app sends through ServiceAppEnvio and keeps once per GUID: a material request
    /// (for the user's client), an answer to a PPE media, a route's answer and a facilities
    /// schedule task's answer with its questionnaire answers, a property evaluation and its signed
    /// PDF, a logistics visit, a request for a user on a process, an activity's hours record and a
    /// prospected client (one a
    /// company's CNPJ), a facilities evaluation with its answers, and the photos of an answer, an
    /// activity and a route, and an attendance (its customer registered once by name and
    /// document), a process whose activities come one by one until its flow is done, and a
    /// client's data the promoter corrects, kept in its audit; and the client's
    /// payment condition the ERP approved (UpdateTipoPagamento).
    /// </summary>
    [Collection("Servidor")]
    public class EnvioRespostasTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit build the shared collection fixture before these tests
        /// run; the parameter is not stored because the tests reach the server only through the
        /// static App helpers.
        /// </summary>
        public EnvioRespostasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void SolicitacaoDeMaterialGravadaUmaVezPorGuidParaOClienteDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // This second user gets no UsuarioCliente link, so a request from it has no client to
            // attach to.
            var semCliente = Cadastro.Usuario(empresa, "x");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            var guid = Guid.NewGuid().ToString();
            // Every call reuses the same guid, so calling it twice with usuario.Id tests the
            // repeat. The payload carries no IdCliente, so the service must take the client from
            // the user's link.
            Func<int, JObject> solicitar = id => App.Post("ServiceAppEnvio.svc/InsertSolicitacaoMaterial", new { IdUsuario = id, IdEmpresa = empresa.Id, GUID = guid, Observacao = "Luvas", ListaSolicitacaoMaterialClienteResposta = new object[0] });

            Assert.Equal("Solicitação incluída com sucesso!", (string)solicitar(usuario.Id)["Mensagem"]);
            // The repeated post still reports success. The Single at the query below proves it did
            // not add a second row.
            Assert.Equal("Solicitação incluída com sucesso!", (string)solicitar(usuario.Id)["Mensagem"]);
            // A fresh GUID is used so that the refusal comes from the missing client link and not
            // from a repeated GUID.
            App.Recusa(App.Post("ServiceAppEnvio.svc/InsertSolicitacaoMaterial", new { IdUsuario = semCliente.Id, IdEmpresa = empresa.Id, GUID = Guid.NewGuid().ToString(), ListaSolicitacaoMaterialClienteResposta = new object[0] }), "Erro ao Salvar Solicitação de Material");
            using (var contexto = new SydeRo.Context())
            {
                var solicitacao = contexto.SolicitacaoMaterials.Single(s => s.GUID == guid);
                // The client comes from the link saved above, because the payload sent none.
                Assert.Equal(cliente.Id, solicitacao.IdCliente);
                Assert.Equal("Luvas", solicitacao.Observacao);
                // The service sets the status id 9500 on a new request; the test only pins that
                // value.
                Assert.Equal(9500, solicitacao.IdStatusSolicitacaoMaterial);
            }
        }

        [Fact]
        public void RespostaDeMidiaEpiERespostaDeRotaGravadasUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // The route type 3700 is repeated as IdTipoRota in the answer payload below.
            var rota = Cadastro.Salvar(new WellaNix.Roteirizacao.Rota { Nome = Cadastro.Unico("Rota "), Descricao = "Rota", IdTipoRota = 3700, IdStatusRota = 3801, IdEmpresa = empresa.Id });
            var guidEpi = Guid.NewGuid().ToString();
            var guidRota = Guid.NewGuid().ToString();
            // The payload has no stock entry and an empty answer list, so only the header row is
            // checked for this answer.
            var epi = new { GUID = guidEpi, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, ListaRespostaMidiaEPIQuestionarioResposta = new object[0] };
            var loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Rota", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Entregue?", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new Passo { Nome = "Entrega" }).Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            // The nesting runs route answer, then client visit with check-in and check-out, then
            // questionnaire answers. The inner GUID is generated once here, so the second send
            // repeats it too.
            var resposta = new { GUID = guidRota, IdUsuario = usuario.Id, IdRota = rota.Id, IdEmpresa = empresa.Id, IdTipoRota = 3700, VersaoApp = "3.1", DataEnvio = "10/03/2026 08:00:00", DataRealizacao = "10/03/2026 07:00:00",
                ListaRotaClienteResposta = new[] { new { IdCliente = loja.Id, IdStatusOrdemServico = 3900, CheckIn = "10/03/2026 07:10:00", CheckOut = "10/03/2026 07:30:00",
                    ListaRotaClienteQuestionarioResposta = new[] { new { IdQuestionario = pergunta.Id, Resposta = "Sim", GUID = Guid.NewGuid().ToString() } } } } };

            // The loop variable is unused; each payload is simply sent twice in the same order.
            foreach (var vez in new[] { 1, 2 })
            {
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertRespostaMidiaEPI", epi));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertRotaResposta", resposta));
            }
            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal(usuario.Id, contexto.RespostaMidiaEPIs.Single(r => r.GUID == guidEpi).IdUsuario);
                var rotaResposta = contexto.RotaRespostas.Single(r => r.GUID == guidRota);
                Assert.Equal(rota.Id, rotaResposta.IdRota);
                // Single on IdRotaResposta shows that the nested questionnaire answer was not
                // duplicated by the second send either.
                Assert.Equal("Sim", contexto.Set<WellaNix.Roteirizacao.RotaClienteQuestionarioResposta>().Single(q => q.IdRotaResposta == rotaResposta.Id).Resposta);
            }
        }

        [Fact]
        public void RespostaDeMidiaEpiGravaTodasAsRespostasEMarcaOEpiRecebido()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var luva = Cadastro.Salvar(new WellaNix.SolicitacaoMaterials.Material { Nome = "Luva", CA = "12345", IdEmpresa = empresa.Id });
            // The stock entry starts as Disponivel; the answer that names it must change it to
            // Recebido.
            var estoque = Cadastro.Salvar(new WellaNix.EPIs.EstoqueEPI { IdMaterial = luva.Id, Qtde = 1, IdTipoStatusEstoqueEPI = (int)EnumTipoStatusEstoqueEPI.Disponivel, IdCliente = loja.Id, IdEmpresa = empresa.Id, IdUsuarioInclusao = usuario.Id, IdUsuario = usuario.Id, IdAtualizacaoEstoqueEPI = (int)EnumAtualizacaoEstoqueEPI.Manual });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "EPI", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var passo = Cadastro.Salvar(new Passo { Nome = "Entrega" });
            // The index from Select gives Ordem 1 and 2. ToList forces the saves to run once,
            // because perguntas is enumerated again for the payload and the assertion; a lazy
            // query would save new questions each time.
            var perguntas = new[] { "Recebeu?", "Serviu?" }.Select((nome, i) => Cadastro.Salvar(new Questionario { Nome = nome, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = i + 1 })).ToList();
            var guid = Guid.NewGuid().ToString();

            // IdEstoqueEPI links the answer to the stock entry that the service updates.
            App.Dados(App.Post("ServiceAppEnvio.svc/InsertRespostaMidiaEPI", new { GUID = guid, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdEstoqueEPI = estoque.Id,
                ListaRespostaMidiaEPIQuestionarioResposta = perguntas.Select(p => new { IdQuestionario = p.Id, Resposta = "Sim", GUID = Guid.NewGuid().ToString() }) }));

            using (var contexto = new SydeRo.Context())
            {
                var idResposta = contexto.RespostaMidiaEPIs.Single(r => r.GUID == guid).Id;
                // The stored question ids are sorted and compared with perguntas in creation
                // order. This relies on Cadastro.Salvar handing out ids that grow in the order the
                // questions were saved.
                Assert.Equal(perguntas.Select(p => p.Id), contexto.RespostaMidiaEPIQuestionarioRespostas.Where(r => r.IdRespostaMidiaEPI == idResposta).Select(r => r.IdQuestionario).OrderBy(i => i));
                // Find reloads the stock row, so the status read is the one the service wrote.
                Assert.Equal((int)EnumTipoStatusEstoqueEPI.Recebido, contexto.EstoqueEPIs.Find(estoque.Id).IdTipoStatusEstoqueEPI);
            }
        }

        [Fact]
        public void CondicaoDePagamentoDoClienteDaIndustriaVemDoErpDaIndustria()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var codigo = Cadastro.Unico("C");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), Codigo = codigo, IdEmpresa = empresa.Id });
            // The load row shares the client's Codigo and is flagged Industria, which ties this
            // client to the industry integration.
            Cadastro.Salvar(new WellaNix.Cargas.Cyvilia.CargaClienteCyvilia { Codigo = codigo, Nome = cliente.Nome, Industria = true });
            // This registers a canned external answer for the path "tipospagamento/" plus the
            // client code, under the industry base-URL setting key, so no real external call is
            // needed.
            Integracao.ApisExternas.Teste("URLBaseIntegracaoCyviliaIndustria", "tipospagamento/" + codigo, new[] { new { idcondicao = "30", descricao = "30 dias" } });

            // Only company, user and client ids are sent; the condition comes from the canned
            // answer.
            var resposta = App.Post("ServiceAppEnvio.svc/UpdateTipoPagamento", new { IdEmpresa = empresa.Id, IdUsuario = usuario.Id, IdCliente = cliente.Id });

            Assert.True((bool)resposta["Sucesso"]);
            // The message lists the descriptions from the canned answer; with the single entry "30
            // dias", that is the whole tail of the text.
            Assert.Equal("O Cliente tem essa(s) condições de pagamento aprovadas: 30 dias", (string)resposta["Mensagem"]);
            // The idcondicao "30" from the canned answer is stored as CodigoTipoPagamento under
            // the client's code.
            using (var contexto = new SydeRo.Context())
                Assert.Equal("30", contexto.CargaTipoPagamentoClienteCyvilia.Single(c => c.CodigoCliente == codigo).CodigoTipoPagamento);
        }

        [Fact]
        public void RespostaDeTarefaDoCronogramaGravadaUmaVezPorGuidComSuasRespostas()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Sede "), IdEmpresa = empresa.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = cliente.Id, IdEmpresa = empresa.Id });
            // The task's QRCode "TAG-1" matches the QRCode the answer payload sends.
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar hall", Periodo = "Manhã", QRCode = "TAG-1", Metragem = 20 });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Checklist", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var passo = Cadastro.Salvar(new Passo { Nome = "Hall" });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Piso limpo?", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            var guid = Guid.NewGuid().ToString();
            // IdTipoRealizacao 9401 is passed through as is; both dates and the nested answer's
            // GUID stay fixed across the two sends.
            var resposta = new { IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = tarefa.Id, IdUsuario = usuario.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, QRCode = "TAG-1", GUID = guid, IdTipoRealizacao = 9401, DataInicio = "10/03/2026 08:00:00", DataTermino = "10/03/2026 08:30:00",
                ListaRespostaFacilitiesCronogramaTarefasQuestionario = new[] { new { IdQuestionario = pergunta.Id, Resposta = "Sim", GUID = Guid.NewGuid().ToString() } } };

            App.Dados(App.Post("ServiceAppEnvio.svc/InsertRespostaFacilitiesCronogramaTarefas", resposta));
            // Same payload and GUID as the line above; the Single queries below prove that only
            // one answer and one questionnaire row exist.
            App.Dados(App.Post("ServiceAppEnvio.svc/InsertRespostaFacilitiesCronogramaTarefas", resposta));
            using (var contexto = new SydeRo.Context())
            {
                var gravada = contexto.Set<RespostaFacilitiesCronogramaTarefas>().Single(r => r.GUID == guid);
                Assert.Equal(tarefa.Id, gravada.IdFacilitiesCronogramaTarefas);
                // The questionnaire answer is found through the stored task answer's id, so it is
                // checked as belonging to that answer.
                Assert.Equal("Sim", contexto.Set<RespostaFacilitiesCronogramaTarefasQuestionario>().Single(q => q.IdRespostaFacilitiesCronogramaTarefas == gravada.Id).Resposta);
            }
        }

        [Fact]
        public void AvaliacaoDeImovelGravadaComRespostasEAssinada()
        {
            var empresa = Cadastro.Empresa();
            var executor = Cadastro.Usuario(empresa, "x");
            var imovel = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Imóvel "), IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Vistoria", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Telhado bom?", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new Passo { Nome = "Externo" }).Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            var guid = Guid.NewGuid().ToString();

            // IdTipoAvaliacaoImovel is 902. The payload nests the property visit, with check-in
            // and check-out, and that visit's questionnaire answers.
            App.Dados(App.Post("ServiceAppEnvio.svc/InsertAvaliacaoImovel", new { IdExecutor = executor.Id, IdEmpresa = empresa.Id, IdTipoAvaliacaoImovel = 902, GUID = guid, DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:00:00",
                ListaAvaliacaoImovelCliente = new[] { new { IdCliente = imovel.Id, CheckIn = "10/03/2026 09:00:00", CheckOut = "10/03/2026 09:40:00",
                    ListaAvaliacaoImovelClienteQuestionario = new[] { new { IdQuestionario = pergunta.Id, Resposta = "Sim", GUID = Guid.NewGuid().ToString() } } } } }));
            // The evaluation is declared outside the using block so its Id can still be used after
            // the context is disposed.
            AvaliacaoImovel avaliacao;
            using (var contexto = new SydeRo.Context())
            {
                avaliacao = contexto.AvaliacaoImovels.Single(a => a.GUID == guid);
                // Both the visit row and the answer row point back to the evaluation id, even
                // though the answer was nested under the visit in the payload.
                Assert.Equal(imovel.Id, contexto.Set<AvaliacaoImovelCliente>().Single(c => c.IdAvaliacaoImovel == avaliacao.Id).IdCliente);
                Assert.Equal("Sim", contexto.Set<AvaliacaoImovelClienteQuestionario>().Single(q => q.IdAvaliacaoImovel == avaliacao.Id).Resposta);
            }

            // The PDF is sent as Base64 of ASCII bytes. The response data carries
            // PDFAvaliacaoAssinado as a link to the stored file.
            var assinada = App.Dados(App.Post("ServiceAppEnvio.svc/InsertAssinaturaAvaliacaoImovel", new { IdAvaliacaoImovel = avaliacao.Id, IdEmpresa = empresa.Id, IdUsuario = executor.Id, PDFAvaliacaoAssinado = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 assinado")) }));
            var link = (string)assinada["PDFAvaliacaoAssinado"];
            // The file name is the part after the last '/', for example "x/abc.pdf" gives
            // "abc.pdf". It is appended to the URLInsertArquivosAvaliacaoImovel folder setting and
            // read back. The text matching shows the service decoded the Base64 before writing the
            // file.
            Assert.Equal("%PDF-1.4 assinado", System.IO.File.ReadAllText(System.Configuration.ConfigurationManager.AppSettings["URLInsertArquivosAvaliacaoImovel"] + link.Substring(link.LastIndexOf('/') + 1)));
            // Signing moves the evaluation to status 10902; App.Ler reads the row after the
            // signature call.
            Assert.Equal(10902, App.Ler<AvaliacaoImovel>(avaliacao.Id).IdStatusAvaliacaoImovel);
        }

        [Fact]
        public void LogisticaSolicitacaoDeUsuarioHorasEClienteProspectadoGravadosUmaVez()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            // The CNPJ comes from Cadastro.Unico, so the duplicate check further down can only
            // match the client this test creates.
            string guidLogistica = Guid.NewGuid().ToString(), guidSolicitacao = Guid.NewGuid().ToString(), guidVisita = Guid.NewGuid().ToString(), cnpj = Cadastro.Unico("");
            var logistica = new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = loja.Id, GUID = guidLogistica, DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:00:00", CheckIn = "10/03/2026 09:00:00", CheckOut = "10/03/2026 09:30:00", Observacao = "Entrega", ListaLogisticaItem = new object[0] };
            // The user both asks and is asked for, so one id covers both fields.
            var solicitacao = new { IdUsuario = usuario.Id, IdUsuarioSolicitou = usuario.Id, GUID = guidSolicitacao };
            // The hours record reuses guidSolicitacao. That is allowed because its GUID is checked
            // in a different table. DataReferencia is a plain string, and the stored value is
            // compared against it exactly.
            var horas = new { IdProcesso = 1, IdAtividade = 1, IdUsuario = usuario.Id, DataReferencia = "10/03/2026 08:00", DataSolicitacao = new DateTime(2026, 3, 10, 8, 0, 0), IdTipoStatusHorasUsuario = 1, GUID = guidSolicitacao };
            // Only the visit GUID varies. The same client data can therefore be resent under a new
            // GUID to hit the CNPJ check.
            Func<string, object> prospeccao = guid => new { Nome = "Mercado Novo", RazaoSocial = "Mercado Novo Ltda", CNPJ = cnpj, IdEmpresa = empresa.Id, IdHunter = usuario.Id,
                ClienteProspeccao = new { GUID = guid, IdUsuario = usuario.Id, CheckIn = "10/03/2026 09:00:00", CheckOut = "10/03/2026 09:20:00", ListaClienteProspeccaoQuestionario = new object[0] } };

            foreach (var vez in new[] { 1, 2 })
            {
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertLogistica", logistica));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertSolicitaUsuarioProcesso", solicitacao));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertControleHoraUsuarioAtividade", horas));
                // The first pass creates the client and the visit; the second repeats guidVisita
                // and must add nothing.
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertClienteProspeccao", prospeccao(guidVisita)));
            }
            // The visit GUID is new but the CNPJ is the same, so the client is refused as already
            // registered. This shows the duplicate check looks at the CNPJ, not only the GUID.
            Assert.Equal("Cliente já cadastrado!", (string)App.Post("ServiceAppEnvio.svc/InsertClienteProspeccao", prospeccao(Guid.NewGuid().ToString()))["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal("Entrega", contexto.Set<WellaNix.Estoques.Logistica>().Single(l => l.GUID == guidLogistica).Observacao);
                Assert.Equal(usuario.Id, contexto.Set<WellaNix.Atividades.SolicitaUsuarioProcesso>().Single(l => l.GUID == guidSolicitacao).IdUsuario);
                Assert.Equal("10/03/2026 08:00", contexto.ControleHoraUsuarioAtividades.Single(h => h.GUID == guidSolicitacao).DataReferencia);
                // Single on CNPJ and company shows only one client was created over three
                // prospecting posts.
                var cliente = contexto.Cliente.Single(c => c.CNPJ == cnpj && c.IdEmpresa == empresa.Id);
                Assert.Equal("Mercado Novo", cliente.Nome);
                Assert.Equal(cliente.Id, contexto.Set<ClienteProspeccao>().Single(c => c.GUID == guidVisita).IdCliente);
            }
        }

        [Fact]
        public void AvaliacaoDeFacilitiesEFotosDeRespostaAtividadeERotaGravadasUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Limpeza", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Banheiro limpo?", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new Passo { Nome = "Banheiro" }).Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            // guidFoto is shared by three photo kinds, each stored in its own table. guidPai is
            // only the parent GUID sent for the activity and route photos; those photos are looked
            // up by their own GUID.
            string guid = Guid.NewGuid().ToString(), guidResposta = Guid.NewGuid().ToString(), guidFoto = Guid.NewGuid().ToString(), guidPai = Guid.NewGuid().ToString();
            // The nested answer's GUID is fixed as guidResposta, so the answer photo can point to
            // it by GUID.
            var avaliacao = new { IdUsuario = usuario.Id, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Chamados, GUID = guid, DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:00:00",
                ListaAvaliacaoFacilitiesQuestionario = new[] { new { IdQuestionario = pergunta.Id, Resposta = "Sim", GUID = guidResposta, DataPreenchimento = "10/03/2026 09:10:00" } } };

            foreach (var vez in new[] { 1, 2 })
            {
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertAvaliacaoFacilities", avaliacao));
                // The photo names its answer by GUID, not by id. It is posted after the evaluation
                // in each pass, so the answer already exists when the photo arrives.
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertAvaliacaoFacilitiesQuestionarioImagem", new { GUID = guidFoto, GUIDAvaliacaoFacilitiesQuestionario = guidResposta, Imagem = App.Png, Observacao = "Pia" }));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertAtividadeImagem", new { GUID = guidFoto, GUIDAtividade = guidPai, Imagem = App.Png, Observacao = "Parede" }));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertRotaImagemResposta", new { GUID = guidFoto, GUIDRota = guidPai, Imagem = App.Png, Observacao = "Fachada" }));
            }
            using (var contexto = new SydeRo.Context())
            {
                var resposta = contexto.Set<WellaNix.Facilities.AvaliacaoFacilitiesQuestionario>().Single(q => q.GUID == guidResposta);
                Assert.Equal(contexto.Set<WellaNix.Facilities.AvaliacaoFacilities>().Single(a => a.GUID == guid).Id, resposta.IdAvaliacaoFacilities);
                // The photo's IdAvaliacaoFacilitiesQuestionario holds the id of the answer whose
                // GUID was sent, so the service resolved the GUID to the stored row.
                Assert.Equal(resposta.Id, contexto.Set<WellaNix.Facilities.AvaliacaoFacilitiesQuestionarioImagem>().Single(i => i.GUID == guidFoto).IdAvaliacaoFacilitiesQuestionario);
                var foto = contexto.Set<WellaNix.Atividades.AtividadeImagem>().Single(i => i.GUID == guidFoto);
                Assert.Equal("Parede", foto.Observacao);
                // Imagem holds a file name relative to the UrlInsertImagem folder setting; the
                // file exists there after the upload.
                Assert.True(System.IO.File.Exists(System.Configuration.ConfigurationManager.AppSettings["UrlInsertImagem"] + foto.Imagem));
                Assert.Equal("Fachada", contexto.Set<WellaNix.Roteirizacao.RotaImagemResposta>().Single(i => i.GUID == guidFoto).Observacao);
            }
        }

        [Fact]
        public void AtendimentoGravadoUmaVezPorGuidNoCadastroDoClientePorNomeEDocumento()
        {
            // ProcessoAtendimento reads the name and the document from the answers to indicators 34 and 64.
            using (var contexto = new SydeRo.Context())
                contexto.Database.ExecuteSqlCommand("WHILE ISNULL((SELECT MAX(Id) FROM [dbo].[TipoIndicador]), 0) < 64 INSERT INTO [dbo].[TipoIndicador] (Nome, Ativo, DataInclusao) VALUES ('Indicador', 1, GETDATE())");
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Atendimento", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var passo = Cadastro.Salvar(new Passo { Nome = "Cliente" });
            // IdTipoIndicador must refer to an existing TipoIndicador row, which is why the SQL
            // above fills that table up to id 64. It inserts only while MAX(Id) is below 64, so on
            // later runs it adds nothing.
            Func<int, Questionario> pergunta = indicador => Cadastro.Salvar(new Questionario { Nome = "Dado " + indicador, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, IdTipoIndicador = indicador, Ordem = 1 });
            // nome and documento hold question ids; the answers to these two questions carry the
            // customer's name and document.
            int nome = pergunta(34).Id, documento = pergunta(64).Id;
            string guid = Guid.NewGuid().ToString(), outra = Guid.NewGuid().ToString();
            // Only the GUID varies between sends, so name and document are always "Maria" and
            // "12345678900".
            Func<string, object> atendimento = g => new { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, GUID = g, DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:00:00",
                ListaAtendimentoDetalhe = new[] { new { IdQuestionario = nome, Resposta = "Maria" }, new { IdQuestionario = documento, Resposta = "12345678900" } } };

            // The sends go guid, guid, outra. The repeat must be ignored, and outra must create a
            // second attendance for the same customer.
            foreach (var g in new[] { guid, guid, outra })
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertAtendimento", atendimento(g)));
            using (var contexto = new SydeRo.Context())
            {
                // Single per company shows the customer record was created once and reused for the
                // second attendance.
                var cadastro = contexto.AtendimentoCadastros.Single(c => c.IdEmpresa == empresa.Id);
                Assert.Equal("Maria", cadastro.Nome);
                Assert.Equal("12345678900", cadastro.Documento);
                var atendimentos = contexto.Atendimentos.Where(a => a.IdEmpresa == empresa.Id).ToList();
                // Sorted by Id, the attendances read guid then outra, so the repeated guid did not
                // add a row in between.
                Assert.Equal(new[] { guid, outra }, atendimentos.OrderBy(a => a.Id).Select(a => a.GUID));
                Assert.All(atendimentos, a => Assert.Equal(cadastro.Id, a.IdAtendimentoCadastro));
                var primeiro = atendimentos.Single(a => a.GUID == guid).Id;
                // The first attendance keeps exactly the two details of its first send; the repeat
                // added none.
                Assert.Equal(2, contexto.AtendimentoDetalhes.Count(d => d.IdAtendimento == primeiro));
            }
        }

        [Fact]
        public void ProcessoRecebeAtividadesUmaVezPorGuidEFinalizaQuandoOFluxoTermina()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // The flow starts at status 6300; the same value is sent in every process payload.
            var fluxo = Cadastro.Salvar(new WellaNix.Atividades.Processo { Nome = "Mudança", IdEmpresa = empresa.Id, IdStatusProcesso = 6300, GUID = Guid.NewGuid().ToString() });
            // Activities take their Ordem from the argument: embalar is step 1 and levar is step
            // 2.
            Func<int, int> atividade = ordem => Cadastro.Salvar(new WellaNix.Atividades.Atividade { Nome = "Etapa " + ordem, IdEmpresa = empresa.Id, Ordem = ordem, IdProcesso = fluxo.Id }).Id;
            int embalar = atividade(1), levar = atividade(2);
            var guid = Guid.NewGuid().ToString();
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Etapa", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Caixas?", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new Passo { Nome = "Etapa" }).Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            // The process GUID is fixed for every call, while each activity brings its own GUID.
            // The activity GUID decides whether a send is a repeat.
            Func<int, string, JObject> enviar = (idAtividade, guidAtividade) => App.Post("ServiceAppEnvio.svc/InsertProcesso", new { GUID = guid, Nome = "Mudança da loja", IdEmpresa = empresa.Id, IdStatusProcesso = 6300, IdUsuario = usuario.Id, IdProcesso = fluxo.Id, DataInicio = "10/03/2026", HoraInicio = "08:00",
                ListaProcessoAtividade = new[] { new { IdAtividade = idAtividade, IdUsuario = usuario.Id, GUID = guidAtividade,
                    ListaProcessoAtividadeQuestionario = new[] { new { IdQuestionario = pergunta.Id, Resposta = "12", GUID = Guid.NewGuid().ToString() } } } } });
            var guidEmbalar = Guid.NewGuid().ToString();

            Assert.Equal("Atividade concluída com sucesso!", (string)enviar(embalar, guidEmbalar)["Mensagem"]);
            // Resending embalar with the same activity GUID gets the same success message but
            // stores nothing new.
            Assert.Equal("Atividade concluída com sucesso!", (string)enviar(embalar, guidEmbalar)["Mensagem"]);
            // levar is the last step of the flow, so completing it finishes the process and the
            // message changes.
            Assert.Equal("Processo finalizado!", (string)enviar(levar, Guid.NewGuid().ToString())["Mensagem"]);
            // A send after the process is finished still passes App.Dados. The check below shows
            // it stored no activity.
            App.Dados(enviar(levar, Guid.NewGuid().ToString()));
            using (var contexto = new SydeRo.Context())
            {
                var processo = contexto.Processos.Single(p => p.GUID == guid);
                // Finishing moves the process from 6300 to 6301.
                Assert.Equal(6301, processo.IdStatusProcesso);
                // Sorted by Id, only embalar and levar appear, once each, despite four sends.
                Assert.Equal(new[] { embalar, levar }, contexto.Set<WellaNix.Atividades.ProcessoAtividade>().Where(a => a.IdProcesso == processo.Id).OrderBy(a => a.Id).Select(a => a.IdAtividade));
                // One answer "12" per stored activity; the repeat and the send after the finish
                // added none.
                Assert.Equal(new[] { "12", "12" }, contexto.ProcessoAtividadeQuestionarios.Where(q => q.IdProcesso == processo.Id).Select(q => q.Resposta));
            }
        }

        [Fact]
        public void ProcessoReenviadoComUmaAtividadeJaGravadaGravaAsAtividadesSeguintes()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var fluxo = Cadastro.Salvar(new WellaNix.Atividades.Processo { Nome = "Mudança", IdEmpresa = empresa.Id, IdStatusProcesso = 6300, GUID = Guid.NewGuid().ToString() });
            Func<int, int> atividade = ordem => Cadastro.Salvar(new WellaNix.Atividades.Atividade { Nome = "Etapa " + ordem, IdEmpresa = empresa.Id, Ordem = ordem, IdProcesso = fluxo.Id }).Id;
            // Only embalar and levar are sent; montar stays a later step of the flow.
            int embalar = atividade(1), levar = atividade(2), montar = atividade(3);
            var guid = Guid.NewGuid().ToString();
            Func<object[], JObject> enviar = atividades => App.Post("ServiceAppEnvio.svc/InsertProcesso", new { GUID = guid, Nome = "Mudança da loja", IdEmpresa = empresa.Id, IdStatusProcesso = 6300, IdUsuario = usuario.Id, IdProcesso = fluxo.Id, DataInicio = "10/03/2026", HoraInicio = "08:00", ListaProcessoAtividade = atividades });
            // jaEnviada keeps one GUID, so the second post carries the same activity again
            // alongside a new one.
            var jaEnviada = new { IdAtividade = embalar, IdUsuario = usuario.Id, GUID = Guid.NewGuid().ToString(), ListaProcessoAtividadeQuestionario = new object[0] };

            App.Dados(enviar(new object[] { jaEnviada }));
            // The list starts with the activity already stored. The service must skip it and still
            // store the next one.
            App.Dados(enviar(new object[] { jaEnviada, new { IdAtividade = levar, IdUsuario = usuario.Id, GUID = Guid.NewGuid().ToString(), ListaProcessoAtividadeQuestionario = new object[0] } }));

            using (var contexto = new SydeRo.Context())
            {
                var processo = contexto.Processos.Single(p => p.GUID == guid);
                // embalar appears once and levar once, so skipping the repeat did not stop the
                // rest of the list.
                Assert.Equal(new[] { embalar, levar }, contexto.Set<WellaNix.Atividades.ProcessoAtividade>().Where(a => a.IdProcesso == processo.Id).OrderBy(a => a.Id).Select(a => a.IdAtividade));
            }
        }

        [Fact]
        public void ClienteAlteradoPeloAppComEnderecoContatoEAuditoria()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Parana", UF = "PR" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = estado.Id });
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var endereco = Cadastro.Salvar(new WellaNix.Global.Endereco { Logradouro = "Rua A", Numero = "1", CEP = "80000000", IdCidade = cidade.Id, IdEmpresa = empresa.Id });
            // The contact is created with no client link; the app payload points to it by Id.
            var contato = Cadastro.Salvar(new WellaNix.Global.Contato { Descricao = "41 1111-1111", IdTipoContato = 1 });

            // The address sends its city by name and UF instead of IdCidade, and its CEP with a
            // hyphen.
            var resposta = App.Post("ServiceAppEnvio.svc/AlterarClienteApp", new { IdUsuario = usuario.Id, IdCliente = cliente.Id, Responsavel = "Joana",
                ListaEndereco = new[] { new { Id = endereco.Id, Logradouro = "Rua B", Numero = "20", CEP = "80000-100", Cidade = cidade.Nome, UF = "PR", IdEmpresa = empresa.Id } },
                ListaContato = new[] { new { Id = contato.Id, Descricao = "41 2222-2222", IdTipoContato = 1 } } });

            App.Dados(resposta);
            Assert.Equal("Cliente alterado com sucesso", (string)resposta["Mensagem"]);
            // The client property is spelled Reponsavel; it receives the Responsavel sent by the
            // app.
            Assert.Equal("Joana", App.Ler<Cliente>(cliente.Id).Reponsavel);
            // The stored CEP keeps only digits: "80000-100" becomes "80000100".
            Assert.Equal("80000100", App.Ler<WellaNix.Global.Endereco>(endereco.Id).CEP);
            Assert.Equal("41 2222-2222", App.Ler<WellaNix.Global.Contato>(contato.Id).Descricao);
            using (var contexto = new SydeRo.Context())
            {
                // Single shows the change wrote one audit row holding the new responsible person,
                // street and contact.
                var auditoria = contexto.Set<ClienteAuditoria>().Single(a => a.IdCliente == cliente.Id);
                Assert.Equal(new[] { "Joana", "Rua B", "41 2222-2222" }, new[] { auditoria.Responsavel, auditoria.Logradouro, auditoria.Contato });
            }
        }

        [Fact]
        public void ClienteAlteradoPeloAppComCidadeDesconhecidaNaoEDadoComoAlterado()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Parana", UF = "PR" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = estado.Id });
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var endereco = Cadastro.Salvar(new WellaNix.Global.Endereco { Logradouro = "Rua A", Numero = "1", CEP = "80000000", IdCidade = cidade.Id, IdEmpresa = empresa.Id });

            var resposta = App.Post("ServiceAppEnvio.svc/AlterarClienteApp", new { IdUsuario = usuario.Id, IdCliente = cliente.Id, Responsavel = "Joana",
                ListaEndereco = new[] { new { Id = endereco.Id, Logradouro = "Rua B", Numero = "20", CEP = "80000-100", Cidade = cidade.Nome + " do Sul", UF = "PR", IdEmpresa = empresa.Id } },
                ListaContato = new object[0] });

            // The unknown city makes the whole change be refused with this message.
            App.Recusa(resposta, "Erro ao incluir Cliente");
            // The street is still "Rua A", so the refused change did not update the address.
            Assert.Equal("Rua A", App.Ler<WellaNix.Global.Endereco>(endereco.Id).Logradouro);
        }
    }
}
