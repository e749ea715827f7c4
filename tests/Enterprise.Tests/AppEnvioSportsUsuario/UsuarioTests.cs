/*
 * Checks the user app's read operations, each against a company the test builds for itself. It
 * covers the points ranking by directorate, region, branch and role, the points statement by
 * indicator and the chat contacts. It also covers the day's visits and calendar, the superior
 * chains, the monthly goal indicators and the team's recent positions. Small helpers save named
 * users, a role holding several users and point rows with a date and an optional scoring rule.
 * Each test saves its rows, calls one or two operations with the ids in the query string and
 * compares the lists in the order they come back.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Game;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// ServiceAppUsuario's reads over JSON: the game ranking and statement (PontuacaoGameUsuarioBusiness),
    /// the chat contacts, the day's agenda, the hierarchy, the logged user's indicators and the team's
    /// positions (UsuarioBusiness, AgendaBusiness), each through its procedure.
    /// </summary>
    [Collection("Servidor")]
    public class UsuarioTests
    {
        /// <summary>
        /// The fixture is received and not kept; every call goes through the static App and
        /// Cadastro helpers.
        /// </summary>
        public UsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Returns the whole reply of one ServiceAppUsuario operation; operacao carries the
        /// operation name and its query string.
        /// </summary>
        static JObject Chamar(string operacao)
        {
            return App.Get("ServiceAppUsuario.svc/" + operacao);
        }

        /// <summary>
        /// Renames a user made by Cadastro.Usuario so tests can check names and the name order of
        /// lists.
        /// </summary>
        static Usuario Usuario(Empresa empresa, string nome)
        {
            return App.Mudar(Cadastro.Usuario(empresa, "x"), u => u.Nome = nome);
        }

        /// <summary>
        /// Saves a Promotor role with a unique name and puts each given user in it with a
        /// DataInicio two years back.
        /// </summary>
        static Cargo Cargo(Empresa empresa, params Usuario[] usuarios)
        {
            var cargo = Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico("Cargo "), IdTipoCargo = (int)EnumTipoCargo.Promotor, IdEmpresa = empresa.Id });
            foreach (var usuario in usuarios)
                Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today.AddYears(-2) });
            return cargo;
        }

        /// <summary>
        /// Saves one point row; regra ties it to a PontuacaoGame rule and is left null when the row
        /// belongs to no rule.
        /// </summary>
        static void Pontos(Usuario usuario, decimal pontos, DateTime data, PontuacaoGame regra = null)
        {
            Cadastro.Salvar(new PontuacaoGameUsuario { IdUsuario = usuario.Id, Pontuacao = pontos, DataReferencia = data, IdPontuacaoGame = regra?.Id });
        }

        /// <summary>
        /// Flattens each ranked row to "Nome MesAtual Acumulado" so a whole ranking compares as one
        /// array, in order.
        /// </summary>
        static object[] Lista(JToken dados, string nome)
        {
            return dados[nome].Select(r => (object)((string)r["Nome"] + " " + (decimal)r["MesAtual"] + " " + (decimal)r["Acumulado"])).ToArray();
        }

        [Fact]
        public void RankingSomaOsPontosPorDiretoriaRegionalFilialEPorUsuarioDoCargo()
        {
            var empresa = Cadastro.Empresa();
            var ana = Usuario(empresa, "Ana");
            var bia = Usuario(empresa, "Bia");
            var caio = Usuario(empresa, "Caio");
            // Points are dated today and one year ago: MesAtual takes only today's rows, and
            // Acumulado also takes the older ones.
            Pontos(ana, 10, DateTime.Today);
            Pontos(ana, 5, DateTime.Today.AddYears(-1));
            Pontos(bia, 20, DateTime.Today.AddYears(-1));
            Pontos(caio, 7, DateTime.Today);
            var canal = Cadastro.Salvar(new Canal { Nome = "Canal", IdEmpresa = empresa.Id });
            var d1 = Cadastro.Salvar(new Diretoria { Nome = "D1", Descricao = "D", IdEmpresa = empresa.Id });
            var d2 = Cadastro.Salvar(new Diretoria { Nome = "D2", Descricao = "D", IdEmpresa = empresa.Id });
            var r1 = Cadastro.Salvar(new Regional { Nome = "R1", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var r2 = Cadastro.Salvar(new Regional { Nome = "R2", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var f1 = Cadastro.Salvar(new Filial { Nome = "F1", Codigo = "F", Descricao = "F", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioDiretoria { IdUsuario = ana.Id, IdDiretoria = d1.Id });
            Cadastro.Salvar(new UsuarioDiretoria { IdUsuario = bia.Id, IdDiretoria = d1.Id });
            Cadastro.Salvar(new UsuarioDiretoria { IdUsuario = caio.Id, IdDiretoria = d2.Id });
            Cadastro.Salvar(new UsuarioRegional { IdUsuario = ana.Id, IdRegional = r1.Id });
            Cadastro.Salvar(new UsuarioRegional { IdUsuario = bia.Id, IdRegional = r2.Id });
            Cadastro.Salvar(new UsuarioRegional { IdUsuario = caio.Id, IdRegional = r2.Id });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = caio.Id, IdFilial = f1.Id });
            Cargo(empresa, ana, caio);
            Cargo(empresa, bia);

            var dados = App.Dados(Chamar("SelectRankGame?IdUsuario=" + ana.Id));

            // D1 holds ana and bia, with 10 this month and 10 + 5 + 20 = 35 in total; D2 holds
            // caio, with 7 and 7.
            Assert.Equal(new object[] { "D1 10 35", "D2 7 7" }, Lista(dados, "ListaRankDiretoria"));
            // R2 sums bia and caio, 20 + 7 = 27 with 7 this month, and comes before R1's 15
            // although R1 has more this month, so rows are ranked by Acumulado, highest first.
            Assert.Equal(new object[] { "R2 7 27", "R1 10 15" }, Lista(dados, "ListaRankRegional"));
            // Only caio is in a branch, so F1 is the one branch row.
            Assert.Equal(new object[] { "F1 7 7" }, Lista(dados, "ListaRankFilial"));
            // The role ranking lists only the users in ana's role, ana and caio; bia's separate
            // role is left out.
            Assert.Equal(new object[] { "Ana 10 15", "Caio 7 7" }, Lista(dados, "ListaRankCargo"));
        }

        [Fact]
        public void ExtratoSomaOsPontosDoUsuarioPorIndicador()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // Two scoring rules whose IdIndicador take the Supervisor and Promotor values; the
            // statement names each line after that value.
            var supervisor = Cadastro.Salvar(new PontuacaoGame { IdEmpresa = empresa.Id, IdIndicador = (int)EnumTipoCargo.Supervisor, Pontuacao = 1 });
            var promotor = Cadastro.Salvar(new PontuacaoGame { IdEmpresa = empresa.Id, IdIndicador = (int)EnumTipoCargo.Promotor, Pontuacao = 1 });
            Pontos(usuario, 4, DateTime.Today, supervisor);
            Pontos(usuario, 6.5m, DateTime.Today.AddMonths(-3), supervisor);
            Pontos(usuario, 3, DateTime.Today, promotor);
            // Another user's 100 points under the same rule must not reach this user's statement.
            Pontos(Cadastro.Usuario(empresa, "x"), 100, DateTime.Today, promotor);

            var lista = App.Dados(Chamar("SelectExtratoPontuacaoGame?IdUsuario=" + usuario.Id))["Lista"];

            Assert.Equal(new[] { "Promotor", "Supervisor" }, lista.Select(l => (string)l["Nome"]));
            // Supervisor adds 4 + 6.5 = 10.5 across months, and Promotor has 3.
            Assert.Equal(new[] { 3m, 10.5m }, lista.Select(l => (decimal)l["Acumulado"]));
        }

        [Fact]
        public void ChatListaOsOutrosUsuariosAtivosDaEmpresaComCargoFilialESuperior()
        {
            var empresa = Cadastro.Empresa();
            var eu = Usuario(empresa, "A eu");
            var chefe = Usuario(empresa, "C chefe");
            var colega = App.Mudar(Usuario(empresa, "B colega"), u => u.Imagem = "colega.jpg");
            // An inactive user of the same company and an active user of another company, both of
            // whom must be left out of the list.
            App.Mudar(Usuario(empresa, "D inativo"), u => u.Ativo = false);
            Usuario(Cadastro.Empresa(), "B outra empresa");
            var cargo = Cargo(empresa, colega);
            var filial = Cadastro.Salvar(new Filial { Nome = "Centro", Codigo = "F", Descricao = "F", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = colega.Id, IdFilial = filial.Id });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = colega.Id, IdSuperior = chefe.Id, DataInicio = DateTime.Today });

            var lista = App.Dados(Chamar("SelectUsuarioChat?IdEmpresa=" + empresa.Id + "&IdUsuario=" + eu.Id))["Lista"];

            // The asking user is left out of their own list, and the rest come sorted by name, B
            // colega before C chefe.
            Assert.Equal(new[] { colega.Id, chefe.Id }, lista.Select(l => (int)l["IdUsuario"]));
            var item = lista[0];
            Assert.Equal("B colega", (string)item["NomeUsuario"]);
            // The colega line carries the role, branch and superior set up above, and its image
            // name follows the UrlSelectImagemPerfil prefix.
            Assert.Equal(cargo.Nome, (string)item["CargoUsuario"]);
            Assert.Equal(filial.Id, (int)item["IdFilialUsuario"]);
            Assert.Equal("Centro", (string)item["FilialUsuario"]);
            Assert.Equal(chefe.Id, (int)item["IdSuperior"]);
            Assert.Equal("C chefe", (string)item["NomeSuperior"]);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPerfil"] + "colega.jpg", (string)item["ImagemUsuario"]);
        }

        [Fact]
        public void AgendaDoDiaTrazOsClientesNaOrdemDeVisita()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // Both agendas are at eight o'clock, today and the next day, while the query sends
            // only the date part.
            var hoje = DateTime.Today.AddHours(8);
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = hoje, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Pesquisa });
            var amanha = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = hoje.AddDays(1), IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Pesquisa });
            Func<string, Cliente> cliente = nome => Cadastro.Cliente(new Cliente
            {
                Nome = nome, Codigo = "C" + nome, IdEmpresa = empresa.Id, Latitude = -23.5, Longitude = -46.6, IdTipoCliente = (int)EnumTipoCargo.Cliente,
            }, "Rua A", "10", "Centro", "Santos", "SP");
            Action<Agenda, Cliente, int> visitar = (a, c, ordem) => Cadastro.Salvar(new UsuarioClienteAgenda
            {
                IdUsuarioCliente = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = c.Id }).Id,
                IdAgenda = a.Id, OrdemVisita = ordem, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria,
            });
            var segunda = cliente("Loja B");
            var primeira = cliente("Loja A");
            // Visits are saved out of order, 2 before 1, so the order of the reply comes from
            // OrdemVisita and not from insertion.
            visitar(agenda, segunda, 2);
            visitar(agenda, primeira, 1);
            // A visit on the next day's agenda, which the query for today must leave out.
            visitar(amanha, cliente("Loja C"), 1);
            var dia = hoje.ToString("yyyy-MM-dd");

            var clientes = App.Dados(Chamar("SelectUsuarioClienteAgenda?IdUsuario=" + usuario.Id + "&Data=" + dia))["Lista"];
            var calendario = App.Dados(Chamar("SelectAgendaCalendario?IdUsuario=" + usuario.Id + "&Data=" + dia))["Lista"];

            Assert.Equal(new[] { primeira.Id, segunda.Id }, clientes.Select(c => (int)c["IdCliente"]));
            Assert.All(clientes, c => Assert.Equal(agenda.Id, (int)c["IdAgenda"]));
            Assert.Equal(new[] { 1, 2 }, clientes.Select(c => (int)c["OrdemVisita"]));
            Assert.Equal((int)EnumTipoFuncionalidade.Pesquisa, (int)clientes[0]["IdTipoFuncionalidade"]);
            Assert.Equal(new[] { "Loja A", "Loja B" }, calendario.Select(c => (string)c["Cliente"]));
            Assert.Equal("Pesquisa", (string)calendario[0]["Funcionalidade"]);
            Assert.Equal("CLoja A", (string)calendario[0]["Codigo"]);
            // The address is built as street, number - district - city/state.
            Assert.Equal("Rua A, 10 - Centro - Santos/SP", (string)calendario[0]["Endereco"]);
            Assert.Equal(-23.5, (double)calendario[0]["Latitude"]);
            Assert.Equal("Cliente", (string)calendario[0]["TipoCliente"]);
        }

        [Fact]
        public void EstruturaDevolveAsCadeiasDeSuperioresQueIncluemOUsuario()
        {
            var empresa = Cadastro.Empresa();
            // Saves a new user under the given superior from today and returns it, so chains are
            // built by nesting calls.
            Func<Usuario, Usuario> abaixo = superior =>
            {
                var usuario = Cadastro.Usuario(empresa, "x");
                Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = superior?.Id, DataInicio = DateTime.Today });
                return usuario;
            };
            var diretor = Cadastro.Usuario(empresa, "x");
            var regional = abaixo(diretor);
            var filial = abaixo(regional);
            var supervisor = abaixo(filial);
            var promotor = abaixo(supervisor);
            var outro = abaixo(supervisor);
            // A second branch two levels deep under filial that does not pass through the
            // supervisor.
            abaixo(abaixo(filial));

            var lista = App.Dados(Chamar("SelectUsuarioEstrutura?IdUsuario=" + supervisor.Id))["Lista"];

            // Only one chain contains the supervisor, so the side branch under filial is not
            // listed.
            var estrutura = Assert.Single(lista);
            // Both users right under the supervisor are listed as its promoters, in the order they
            // were saved.
            Assert.Equal(new[] { promotor.Id, outro.Id }, estrutura["ListaUsuarioPromotor"].Select(p => (int)p["IdPromotor"]));
            Assert.All(estrutura["ListaUsuarioPromotor"], p => Assert.Equal(supervisor.Id, (int)p["IdSupervisor"]));
            // Going up from the supervisor, filial is its branch manager, regional the regional
            // manager and diretor the director, who has no superior row.
            Assert.Equal(filial.Id, (int)estrutura["ListaUsuarioSupervisor"][0]["IdGerenteFilial"]);
            Assert.Equal(regional.Id, (int)estrutura["ListaUsuarioGerenteFilial"][0]["IdGerenteRegional"]);
            Assert.Equal(diretor.Id, (int)estrutura["ListaUsuarioGerenteRegional"][0]["IdDiretor"]);
            Assert.Equal(diretor.Id, (int)estrutura["ListaUsuarioDiretor"][0]["IdDiretor"]);
        }

        [Fact]
        public void IndicadoresDoUsuarioLogadoComparamAMetaDoMesAoRealizadoENivel()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            // Goals of 4 this month and 9 two months ago; only this month's goal counts.
            Cadastro.Salvar(new Meta { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, ValorMeta = 4, IdTipoMeta = (int)EnumTipoMeta.Pesquisa, DataReferencia = DateTime.Today });
            Cadastro.Salvar(new Meta { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, ValorMeta = 9, IdTipoMeta = (int)EnumTipoMeta.Pesquisa, DataReferencia = DateTime.Today.AddMonths(-2) });
            // Two surveys this month and one two months ago, all by this user, so the realized
            // count is 2.
            foreach (var data in new[] { DateTime.Now, DateTime.Now, DateTime.Now.AddMonths(-2) })
                Cadastro.Salvar(new Avaliacao { IdEmpresa = empresa.Id, IdExecutor = usuario.Id, IdTipoAvaliacao = (int)EnumTipoFuncionalidade.Pesquisa, DataRealizacao = data, DataEnvio = data, GUID = Guid.NewGuid().ToString() });
            Cadastro.Salvar(new NivelGame { IdEmpresa = empresa.Id, IdTipoNivel = (int)EnumTipoNivelGame.Bronze, PontuacaoMinima = 0, PontuacaoMaxima = 99 });
            // Two levels cover 0–99 and 100–199 points; the 120 points below fall in the second,
            // Prata.
            Cadastro.Salvar(new NivelGame { IdEmpresa = empresa.Id, IdTipoNivel = (int)EnumTipoNivelGame.Prata, PontuacaoMinima = 100, PontuacaoMaxima = 199 });
            Pontos(usuario, 120, DateTime.Today);

            var dados = App.Dados(Chamar("SelectIndicadoresUsuarioLogado?IdUsuario=" + usuario.Id));

            // Goal and realized values come back as text.
            Assert.Equal("4", (string)dados["ValorMeta"]);
            Assert.Equal("2", (string)dados["ValorRealizado"]);
            Assert.Equal("Prata", (string)dados["Nivel"]);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemApp"] + "7101.png", (string)dados["ImagemNivel"]);
            var detalhe = Assert.Single(dados["ListaIndicadoresDetalheUsuarioLogado"]);
            Assert.Equal("Pesquisa", (string)detalhe["LabelIndicador"]);
            Assert.Equal("2 / 4", (string)detalhe["DescricaoIndicador"]);
            // 2 done against a goal of 4 gives the text 2 / 4 and 50%.
            Assert.Equal("50%", (string)detalhe["ValorIndicador"]);
        }

        [Fact]
        public void LocalizacaoTrazAsPosicoesRecentesDoUsuarioEDosSubordinados()
        {
            var empresa = Cadastro.Empresa();
            var chefe = Usuario(empresa, "A chefe");
            var equipe = Usuario(empresa, "B equipe");
            var fora = Usuario(empresa, "C fora");
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = equipe.Id, IdSuperior = chefe.Id, DataInicio = DateTime.Today });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1215 });
            // Saves a ping position with longitude -46 and then sets its DataInclusao to the given
            // time, which the time filter of the query reads.
            Func<Usuario, DateTime, double, LocalizacaoUsuarioNovo> posicao = (u, quando, latitude) => App.Mudar(Cadastro.Salvar(new LocalizacaoUsuarioNovo
            {
                IdUsuario = u.Id, IdEmpresa = empresa.Id, IdJsonRetorno = json.Id, Latitude = latitude, Longitude = -46, StatusBateria = "80", IdTipoLocalizacao = (int)EnumTipoLocalizacao.Ping,
            }), l => l.DataInclusao = quando);
            // The cut-off is one hour ago, and every position below is placed relative to it.
            var desde = DateTime.Now.AddHours(-1);
            posicao(chefe, desde.AddMinutes(10), -23.1);
            posicao(equipe, desde.AddMinutes(20), -23.2);
            posicao(equipe, desde.AddMinutes(30), -23.3);
            // This position is half an hour before the cut-off, so it is dropped.
            posicao(equipe, desde.AddMinutes(-30), -23.0);
            // fora has no hierarchy link to chefe, so its position is left out.
            posicao(fora, desde.AddMinutes(10), -24);

            var lista = App.Dados(Chamar("SelectLocalizacaoUsuario?IdUsuario=" + chefe.Id + "&DataAtualizacao=" + desde.ToString("yyyy-MM-ddTHH:mm:ss")))["Lista"];

            // The asking user comes first, then the subordinate.
            Assert.Equal(new[] { chefe.Id, equipe.Id }, lista.Select(u => (int)u["IdUsuario"]));
            var posicoes = lista[1]["ListaLocalizacaoUsuarioDetalhe"];
            // equipe's two positions after the cut-off come oldest first.
            Assert.Equal(new[] { -23.2, -23.3 }, posicoes.Select(p => (double)p["Latitude"]));
            // Data is the time of the newest position kept, 30 minutes after the cut-off.
            Assert.Equal(desde.AddMinutes(30).ToString("yyyy-MM-dd HH:mm:ss"), (string)lista[1]["Data"]);
            Assert.Equal("80", (string)posicoes[0]["StatusBateria"]);
        }
    }
}
