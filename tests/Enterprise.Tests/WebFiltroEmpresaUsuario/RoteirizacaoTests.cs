/*
 * Exercises the routing service through SOAP channels from Soap.Canal. Each test builds its own
 * company, clients and users through Cadastro, calls the service and checks the result or reads
 * the database through the data context. Loja gives each client both coordinates and a street
 * address. Posicao posts a position through the app endpoint and then rewrites that row's
 * DataInclusao, so positions can be placed on chosen days and minutes. The monitoring and
 * best-route tests depend on it.
 */
using System;
using System.Linq;
using BririRex.Web.Roteirizacao;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Roteirizacao;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebRoteirizacao over SOAP: the company's routes with their clients (SelectRotas, the
    /// active ones on the map by SelectRotasEmpresa) and users (InsertRotaUsuario, DesativarRotaUsuario,
    /// SelectVincularRotaUsuario); the team's
    /// positions the app sent today (SelectMonitoramento, with the address the maps stand-in gives, and one user's
    /// path, SelectMonitoramentoRotas); and the best-route job (SelectMelhorRota), which keeps the
    /// maps stand-in's distance from each user who sent a position today to each client it can place.
    /// The clients' addresses are kept as the web cadastro keeps them.
    /// </summary>
    [Collection("Servidor")]
    public class RoteirizacaoTests
    {
        /// <summary>
        /// The parameter only lets xUnit hand over the "Servidor" collection fixture.
        /// </summary>
        public RoteirizacaoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Soap.Canal is called on every read; tests making several calls keep one result in s.
        /// </summary>
        static IServiceWebRoteirizacao Servico => Soap.Canal<IServiceWebRoteirizacao>("ServiceWebRoteirizacao.svc");

        /// <summary>A client at an address the maps stand-in knows.</summary>
        static Cliente Loja(Empresa empresa, string logradouro, string numero, string bairro, double latitude, double longitude) =>
            Cadastro.Cliente(new Cliente { Nome = Cadastro.Unico("Loja "), Codigo = Cadastro.Unico("C"), CNPJ = "11222333000144", Latitude = latitude, Longitude = longitude, IdEmpresa = empresa.Id },
                             logradouro, numero, bairro, "São Paulo", "SP");

        /// <summary>A position the user's app sends (ServiceAppEnvio.InsertLocalizacaoUsuario), dated at quando.</summary>
        static void Posicao(Usuario usuario, DateTime quando, double latitude, double longitude)
        {
            // The battery, network, device and GPS values are fixed here and asserted back by the
            // monitoring test. IdEmpresa.Value throws when the user has no company.
            var enviada = AppEnvioSportsUsuario.App.Post("ServiceAppEnvio.svc/InsertLocalizacaoUsuario", new { IdEmpresa = usuario.IdEmpresa.Value, IdUsuario = usuario.Id, Latitude = latitude, Longitude = longitude,
                                                                  StatusBateria = "80%", StatusRede = "4G", NumeroTelefone = "11999990000", NomeEquipamento = "Moto G", GPS = true });
            Assert.True((bool)enviada["Sucesso"], (string)enviada["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // The newest row of this user (highest Id) is the one just posted, so it must be
                // changed before the same user posts again; its DataInclusao becomes quando.
                contexto.LocalizacaoUsuarioNovo.Where(l => l.IdUsuario == usuario.Id).OrderByDescending(l => l.Id).First().DataInclusao = quando;
                contexto.SaveChanges();
            }
        }

        [Fact]
        public void AsRotasDaEmpresaTrazemSeusClientesEUsuarios()
        {
            var empresa = Cadastro.Empresa();
            var paulista = Loja(empresa, "Avenida Paulista", "1578", "Bela Vista", -23.5614, -46.6559);
            var augusta = Loja(empresa, "Rua Augusta", "1500", "Consolação", -23.558, -46.66);
            // The "A " and "B " prefixes give the two routes a fixed name order, matching the
            // order asserted below.
            var ativa = Cadastro.Salvar(new Rota { Nome = "A " + Cadastro.Unico("Rota "), IdTipoRota = 442, IdStatusRota = 442, IdEmpresa = empresa.Id });
            var inativa = Cadastro.Salvar(new Rota { Nome = "B " + Cadastro.Unico("Rota "), IdTipoRota = 442, IdStatusRota = 442, IdEmpresa = empresa.Id });
            using (var contexto = new SydeRo.Context())
            {
                // Deactivated straight in the database. SelectRotas is then expected to list it
                // with Ativo false, while SelectRotasEmpresa omits it.
                contexto.Set<Rota>().Find(inativa.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // Saved with Ordem 2 before the client with Ordem 1, so the expected order paulista
            // then augusta shows the clients come back by Ordem, not by insertion.
            Cadastro.Salvar(new RotaCliente { IdRota = ativa.Id, IdCliente = augusta.Id, Ordem = 2 });
            Cadastro.Salvar(new RotaCliente { IdRota = ativa.Id, IdCliente = paulista.Id, Ordem = 1 });
            // augusta also sits on the inactive route, whose clients must not appear on the map.
            Cadastro.Salvar(new RotaCliente { IdRota = inativa.Id, IdCliente = augusta.Id, Ordem = 1 });
            var ana = Cadastro.Usuario(empresa, "s");
            var saiu = Cadastro.Usuario(empresa, "s");
            // The first user is linked through the service. The second is linked directly and then
            // deactivated, so only the first should be listed for the route.
            Assert.True(Servico.InsertRotaUsuario(ana.Id, ativa.Id).Sucesso);
            Servico.DesativarRotaUsuario(Cadastro.Salvar(new RotaUsuario { IdRota = ativa.Id, IdUsuario = saiu.Id }).Id, true);
            var s = Servico;

            var rotas = s.SelectRotas(empresa.Id);
            Assert.True(rotas.Sucesso, rotas.Mensagem);
            Assert.Equal(new[] { ativa.Id, inativa.Id }, rotas.Data.Select(r => r.Id));
            Assert.Equal(new[] { true, false }, rotas.Data.Select(r => r.Ativo));
            Assert.Equal(new[] { paulista.Id, augusta.Id }, rotas.Data[0].ListaRotaCliente.Select(c => c.IdCliente));
            Assert.Equal(new[] { "Avenida Paulista", "Rua Augusta" }, rotas.Data[0].ListaRotaCliente.Select(c => c.Logradouro));
            // Latitude comes from the client record.
            Assert.Equal(-23.5614, rotas.Data[0].ListaRotaCliente[0].Latitude);
            var mapa = s.SelectRotasEmpresa(empresa.Id);
            Assert.True(mapa.Sucesso, mapa.Mensagem);
            Assert.Equal(ativa.Nome, Assert.Single(mapa.Data).Rota);
            Assert.Equal(new[] { paulista.Nome, augusta.Nome }, mapa.Data[0].ListaRotaCliente.Select(c => c.NomeCliente));
            Assert.Equal(new[] { "Avenida Paulista", "Rua Augusta" }, mapa.Data[0].ListaRotaCliente.Select(c => c.Logradouro));
            var usuarios = s.SelectVincularRotaUsuario(ativa.Id);
            Assert.True(usuarios.Sucesso, usuarios.Mensagem);
            // The result is a DataSet; its first table must hold exactly one row.
            var vinculo = Assert.Single(usuarios.Data.Tables[0].Rows.Cast<System.Data.DataRow>());
            Assert.Equal(ana.Nome, vinculo["Usuario"]);
        }

        [Fact]
        public void OMonitoramentoMostraAUltimaPosicaoDeHojeDeCadaUsuarioEOCaminhoDeUm()
        {
            var empresa = Cadastro.Empresa();
            // The third argument becomes each user's Codigo, asserted as "A1" below.
            var ana = Cadastro.Usuario(empresa, "s", "A1");
            var bia = Cadastro.Usuario(empresa, "s", "B1");
            // Midnight of the current day; the offsets below are counted from it.
            var hoje = DateTime.Today;
            // Yesterday's position must not show up in today's monitoring or path.
            Posicao(ana, hoje.AddDays(-1).AddHours(9), -23.5503, -46.6339);
            Posicao(ana, hoje.AddMinutes(1), -23.558, -46.66);
            // The later of the two positions today, so its latitude and 00:02:00 are the expected
            // last values.
            Posicao(ana, hoje.AddMinutes(2), -23.5614, -46.6559);
            // At latitude and longitude 0, this user's Endereco is expected to be empty.
            Posicao(bia, hoje.AddMinutes(3), 0, 0);
            var s = Servico;

            var equipe = s.SelectMonitoramento(empresa.Id, 0);

            Assert.True(equipe.Sucesso, equipe.Mensagem);
            // Sorting by Ordem is expected to give the users in name order.
            var linhas = equipe.Data.OrderBy(l => l.Ordem).ToArray();
            Assert.Equal(new[] { ana, bia }.OrderBy(u => u.Nome).Select(u => u.Id), linhas.Select(l => l.IdUsuario));
            var daAna = linhas.Single(l => l.IdUsuario == ana.Id);
            // GPS true is shown as "Sim". DataInclusao uses dd/MM/yyyy, and Horas is the time of
            // the 00:02 position.
            Assert.Equal(new object[] { "A1", -23.5614, "80%", "4G", "Moto G", "Sim", hoje.ToString("dd/MM/yyyy"), "00:02:00" },
                         new object[] { daAna.Codigo, daAna.Latitude, daAna.StatusBateria, daAna.StatusRede, daAna.NomeEquipamento, daAna.GPS, daAna.DataInclusao, daAna.Horas });
            // The address is expected from the last position's coordinates, which match Avenida
            // Paulista 1578.
            Assert.StartsWith("Avenida Paulista, 1578", daAna.Endereco);
            Assert.Equal("", linhas.Single(l => l.IdUsuario == bia.Id).Endereco);

            var caminho = s.SelectMonitoramentoRotas(ana.Id, empresa.Id);
            Assert.True(caminho.Sucesso, caminho.Mensagem);
            // Only today's two positions, oldest first, numbered 1 and 2.
            Assert.Equal(new[] { 1, 2 }, caminho.Data.Select(l => l.Ordem));
            Assert.Equal(new[] { -23.558, -23.5614 }, caminho.Data.Select(l => l.Latitude));
        }

        [Fact]
        public void AMelhorRotaGuardaADistanciaDoUsuarioACadaCliente()
        {
            var empresa = Cadastro.Empresa();
            // A unique CPF; distance rows are found by it below.
            var cpf = Cadastro.Unico("");
            var usuario = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Usuário "), Login = Cadastro.Unico("login"), Senha = "s", CPF = cpf, IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            var estado = Cadastro.Salvar(new Estado { Nome = "São Paulo", UF = "SP" });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "São Paulo", IdEstado = estado.Id });
            // The user's home address and the position below point to the same place, which is
            // what Origem is expected to start with.
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = "Avenida Paulista", Numero = "1578", Bairro = "Bela Vista", CEP = "01310200", IdCidade = cidade.Id });
            Cadastro.Salvar(new UsuarioEndereco { IdUsuario = usuario.Id, IdEndereco = endereco.Id });
            Posicao(usuario, DateTime.Now, -23.5614, -46.6559);
            // A client whose street cannot be placed; no distance row may be stored for it.
            var semLugar = Loja(empresa, "Rua Que Não Existe", "1", "Centro", -23.9, -46.3);
            var augusta = Loja(empresa, "Rua Augusta", "1500", "Consolação", -23.558, -46.66);

            // Takes no arguments; Data is text expected to contain a "distance" key.
            var retorno = Servico.SelectMelhorRota();

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Contains("\"distance\"", retorno.Data);
            using (var contexto = new SydeRo.Context())
            {
                // Single requires exactly one stored row for this client and this user's CPF.
                var distancia = contexto.Set<RespostaRotaGoogle>().Single(r => r.IdCliente == augusta.Id && r.CPF == cpf);
                Assert.Equal(empresa.Id, distancia.IdEmpresa);
                Assert.StartsWith("Avenida Paulista, 1578", distancia.Origem);
                Assert.StartsWith("Rua Augusta, 1500", distancia.Destino);
                // Metres from 550 to 649 all round to one decimal as 0.6 km; for example 580 gives
                // 0.58 and then "0.6 km".
                Assert.InRange(distancia.DistanciaValor, 550, 649);
                Assert.Equal("0.6 km", distancia.Distancia);
                Assert.False(contexto.Set<RespostaRotaGoogle>().Any(r => r.IdCliente == semLugar.Id));
            }
        }
    }
}
