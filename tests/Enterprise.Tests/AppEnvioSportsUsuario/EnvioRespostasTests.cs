using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Answers the app sends through ServiceAppEnvio and keeps once per GUID: a material request
    /// (for the user's client), an answer to a PPE media and a route's answer; and the client's
    /// payment condition the ERP approved (UpdateTipoPagamento).
    /// </summary>
    [Collection("Servidor")]
    public class EnvioRespostasTests
    {
        public EnvioRespostasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void SolicitacaoDeMaterialGravadaUmaVezPorGuidParaOClienteDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var semCliente = Cadastro.Usuario(empresa, "x");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            var guid = Guid.NewGuid().ToString();
            Func<int, JObject> solicitar = id => App.Post("ServiceAppEnvio.svc/InsertSolicitacaoMaterial", new { IdUsuario = id, IdEmpresa = empresa.Id, GUID = guid, Observacao = "Luvas", ListaSolicitacaoMaterialClienteResposta = new object[0] });

            Assert.Equal("Solicitação incluída com sucesso!", (string)solicitar(usuario.Id)["Mensagem"]);
            Assert.Equal("Solicitação incluída com sucesso!", (string)solicitar(usuario.Id)["Mensagem"]);
            App.Recusa(App.Post("ServiceAppEnvio.svc/InsertSolicitacaoMaterial", new { IdUsuario = semCliente.Id, IdEmpresa = empresa.Id, GUID = Guid.NewGuid().ToString(), ListaSolicitacaoMaterialClienteResposta = new object[0] }), "Erro ao Salvar Solicitação de Material");
            using (var contexto = new SydeRo.Context())
            {
                var solicitacao = contexto.SolicitacaoMaterials.Single(s => s.GUID == guid);
                Assert.Equal(cliente.Id, solicitacao.IdCliente);
                Assert.Equal("Luvas", solicitacao.Observacao);
                Assert.Equal(9500, solicitacao.IdStatusSolicitacaoMaterial);
            }
        }

        [Fact]
        public void RespostaDeMidiaEpiERespostaDeRotaGravadasUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var rota = Cadastro.Salvar(new WellaNix.Roteirizacao.Rota { Nome = Cadastro.Unico("Rota "), Descricao = "Rota", IdTipoRota = 3700, IdStatusRota = 3801, IdEmpresa = empresa.Id });
            var guidEpi = Guid.NewGuid().ToString();
            var guidRota = Guid.NewGuid().ToString();
            var epi = new { GUID = guidEpi, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, ListaRespostaMidiaEPIQuestionarioResposta = new object[0] };
            var resposta = new { GUID = guidRota, IdUsuario = usuario.Id, IdRota = rota.Id, IdEmpresa = empresa.Id, IdTipoRota = 3700, VersaoApp = "3.1", DataEnvio = "10/03/2026 08:00:00", DataRealizacao = "10/03/2026 07:00:00", ListaRotaClienteResposta = new object[0] };

            foreach (var vez in new[] { 1, 2 })
            {
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertRespostaMidiaEPI", epi));
                App.Dados(App.Post("ServiceAppEnvio.svc/InsertRotaResposta", resposta));
            }
            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal(usuario.Id, contexto.RespostaMidiaEPIs.Single(r => r.GUID == guidEpi).IdUsuario);
                Assert.Equal(rota.Id, contexto.RotaRespostas.Single(r => r.GUID == guidRota).IdRota);
            }
        }

        [Fact]
        public void CondicaoDePagamentoDoClienteDaIndustriaVemDoErpDaIndustria()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var codigo = Cadastro.Unico("C");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), Codigo = codigo, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Cargas.Cyvilia.CargaClienteCyvilia { Codigo = codigo, Nome = cliente.Nome, Industria = true });
            Integracao.ApisExternas.Teste("URLBaseIntegracaoCyviliaIndustria", "tipospagamento/" + codigo, new[] { new { idcondicao = "30", descricao = "30 dias" } });

            var resposta = App.Json(App.Soap<BririRex.App.Envio.IServiceAppEnvio>("ServiceAppEnvio.svc").UpdateTipoPagamento(empresa.Id, usuario.Id, cliente.Id));

            Assert.True((bool)resposta["Sucesso"]);
            Assert.Equal("O Cliente tem essa(s) condições de pagamento aprovadas: 30 dias", (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
                Assert.Equal("30", contexto.CargaTipoPagamentoClienteCyvilia.Single(c => c.CodigoCliente == codigo).CodigoTipoPagamento);
        }
    }
}
