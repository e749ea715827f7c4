/*
 * Two routes of one company, each linked to a different user, share a client; SelectRotasUsuario
 * for the first user must return only that user's route, with its clients ordered by the Ordem
 * stored in RotaCliente rather than by insertion. Route and client columns are compared as
 * strings.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Roteirizacao;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>The user's routes in the app (SelectRotasUsuario): the company's active routes linked to the user, with their clients in visiting order.</summary>
    [Collection("Servidor")]
    public class RotasTests
    {
        public RotasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsRotasDoUsuarioComSeusClientesEmOrdem()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var rota = Cadastro.Salvar(new Rota { Nome = "Centro", IdTipoRota = 3700, IdStatusRota = 3800, IdEmpresa = empresa.Id });
            var outra = Cadastro.Salvar(new Rota { Nome = "De outro", IdTipoRota = 3700, IdStatusRota = 3800, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new RotaUsuario { IdRota = rota.Id, IdUsuario = usuario.Id });
            // The other route belongs to a second user, so it must not appear in the reply.
            Cadastro.Salvar(new RotaUsuario { IdRota = outra.Id, IdUsuario = Cadastro.Usuario(empresa, "s").Id });
            // Clients are created as Segunda then Primeira, with codes taken from their first
            // letter, S and P.
            var lojas = new[] { "Segunda", "Primeira" }.Select(n => Cadastro.Cliente(new Cliente { Nome = n, Codigo = n.Substring(0, 1), Latitude = -23.5, Longitude = -46.6, IdEmpresa = empresa.Id }, "Rua A", "1", "Centro", "São Paulo", "SP")).ToArray();
            // Segunda gets Ordem 2 and is saved first, so the expected order Primeira, Segunda can
            // only come from Ordem.
            Cadastro.Salvar(new RotaCliente { IdRota = rota.Id, IdCliente = lojas[0].Id, Ordem = 2 });
            Cadastro.Salvar(new RotaCliente { IdRota = rota.Id, IdCliente = lojas[1].Id, Ordem = 1 });
            Cadastro.Salvar(new RotaCliente { IdRota = outra.Id, IdCliente = lojas[1].Id, Ordem = 1 });

            var lida = Assert.Single(App.Lista("SelectRotasUsuario?IdUsuario=" + usuario.Id + "&IdEmpresa=" + empresa.Id));

            Assert.Equal(new[] { rota.Id.ToString(), "Centro", "3700", "3800", usuario.Id.ToString() }, new[] { "Id", "Rota", "IdTipoRota", "IdStatusRota", "IdUsuario" }.Select(c => (string)lida[c]));
            var clientes = lida["ListaRotaCliente"].ToArray();
            Assert.Equal(new[] { "Primeira", "Segunda" }, App.Campo(clientes, "NomeCliente"));
            // The first client is Primeira: code P, order 1, latitude -23.5 returned as text, and
            // UF taken from its address.
            Assert.Equal(new[] { "P", "1", "-23.5", "SP" }, new[] { "CodCliente", "Ordem", "Latitude", "UF" }.Select(c => (string)clientes[0][c]));
        }
    }
}
