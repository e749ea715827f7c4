/*
 * Verifies the wallet listings the app downloads and how the Data parameter cuts them down to
 * recent rows. One client gets a segment, typology, banner and logo. A second client is backdated
 * thirty days, both as a client and as a wallet link, so a Data of yesterday excludes it. A form
 * tied to the first client's segment yields one client-form pair, while a form with no segment
 * yields none. Without Data, and with an empty Data, the listings return both clients.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The user's client wallet: the clients with their typology, banner and logo, the wallet
    /// links, and the forms of each client's segment (EstruturaBusiness, EstruturaRepositorio and
    /// their procedures). A Data keeps only what changed since it.
    /// </summary>
    [Collection("Servidor")]
    public class CarteiraClienteTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public CarteiraClienteTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsClientesDaCarteiraDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var segmento = Cadastro.Salvar(new Segmento { Nome = "Farma", IdEmpresa = cargo.IdEmpresa });
            var tipologia = Cadastro.Salvar(new Tipologia { Nome = "Drogaria", IdEmpresa = cargo.IdEmpresa });
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = "Cruz Verde", IdEmpresa = cargo.IdEmpresa });
            var cliente = Cadastro.Cliente(new Cliente { Nome = "Farmácia Boa Saúde", IdEmpresa = cargo.IdEmpresa, Latitude = -23.5, Longitude = -46.6 }, "Rua B", "20", "Centro", "Campinas", "SP");
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            // Older wallet client; its own inclusion date and its link's inclusion date are moved
            // back below.
            var antigo = App.ClienteDaCarteira(usuario, "Armazém");
            using (var contexto = new SydeRo.Context())
            {
                var lido = contexto.Set<Cliente>().Find(cliente.Id);
                lido.IdSegmento = segmento.Id;
                lido.IdTipologia = tipologia.Id;
                lido.IdBandeira = bandeira.Id;
                lido.Logo = "logo.png";
                // Backdating both the client and its UsuarioCliente link lets the date cut be
                // checked on SelectCliente and on SelectUsuarioCliente alike.
                contexto.Set<Cliente>().Find(antigo.Id).DataInclusao = DateTime.Today.AddDays(-30);
                contexto.Set<WellaNix.Usuarios.UsuarioCliente>().Single(u => u.IdCliente == antigo.Id).DataInclusao = DateTime.Today.AddDays(-30);
                contexto.SaveChanges();
            }
            var formulario = App.FormularioDoCargo(cargo, "Farma");
            Cadastro.Salvar(new FormularioSegmento { IdFormulario = formulario.Id, IdSegmento = segmento.Id });
            // Second form of the role with no segment link; it must not appear among the
            // client-form pairs.
            App.FormularioDoCargo(cargo, "Sem segmento");
            var id = "?IdUsuario=" + usuario.Id;
            // Yesterday as yyyy-MM-dd: newer than the backdated rows, older than everything
            // created today.
            var ontem = "&Data=" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");

            var clientes = App.Lista("SelectClienteUsuarioLogado" + id);
            // Without Data both clients come back, the backdated one first.
            Assert.Equal(new[] { antigo.Id, cliente.Id }, clientes.Select(c => (int)c["Id"]));
            var boaSaude = clientes[1];
            Assert.Equal("Drogaria", (string)boaSaude["Tipologia"]);
            Assert.Equal("Cruz Verde", (string)boaSaude["Bandeira"]);
            Assert.Equal("Campinas", (string)boaSaude["Cidade"]);
            // Only the end is compared, since the logo comes back with something in front of the
            // stored name.
            Assert.EndsWith("logo.png", (string)boaSaude["Logo"]);

            Assert.Equal(2, App.Lista("SelectCliente" + id).Count);
            // With yesterday's date only the client created today remains, with its address
            // fields.
            var recente = Assert.Single(App.Lista("SelectCliente" + id + ontem));
            Assert.Equal(new[] { cliente.Id.ToString(), "Rua B", "20", "Campinas" }, new[] { "Id", "Logradouro", "Numero", "Cidade" }.Select(c => (string)recente[c]));
            Assert.Equal(2, App.Lista("SelectUsuarioCliente" + id).Count);
            Assert.Equal(cliente.Id, (int)Assert.Single(App.Lista("SelectUsuarioCliente" + id + ontem))["IdCliente"]);

            // The single pair joins the client, the form linked to its segment, and that segment.
            var par = Assert.Single(App.Lista("SelectClienteFormulario" + id + ontem));
            Assert.Equal(new[] { cliente.Id, formulario.Id, segmento.Id }, new[] { (int)par["IdCliente"], (int)par["IdFormulario"], (int)par["IdSegmento"] });

            // The app's first download sends the last-sync date empty: SQL Server reads it as 1900-01-01, so all comes.
            Assert.Equal(2, App.Lista("SelectCliente" + id + "&Data=").Count);
            Assert.Equal(2, App.Lista("SelectUsuarioCliente" + id + "&Data=").Count);
            Assert.Equal(cliente.Id, (int)Assert.Single(App.Lista("SelectClienteFormulario" + id + "&Data="))["IdCliente"]);
        }
    }
}
