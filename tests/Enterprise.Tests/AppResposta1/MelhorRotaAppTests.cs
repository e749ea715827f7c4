/*
 * Sets up one user with a home address and a position sent today, and one client with a linked
 * address. It then runs the best-route job over the app's JSON service and reads the distance row
 * kept for that user and client. The row is found by client id and the user's CPF, so its origin
 * and destination texts show which addresses the job read.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Roteirizacao;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The best-route job called from the app: ServiceAppResposta.SelectMelhorRotaAPI over JSON runs
    /// RoteirizacaoBusiness.SelectMelhorRota (g26's procedures, the maps stand-in's distance
    /// matrix) and keeps the distance from each user whose app sent a position today to each client,
    /// its address kept as the web cadastro keeps it.
    /// </summary>
    [Collection("Servidor")]
    public class MelhorRotaAppTests
    {
        public MelhorRotaAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void GuardaADistanciaDoUsuarioAoCliente()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            // Cadastro.Usuario gives every user the same CPF, so a unique one here is what lets
            // the Single below find only this user's row.
            var cpf = Cadastro.Unico("");
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Usuario>().Find(usuario.Id).CPF = cpf;
                contexto.SaveChanges();
            }
            var cidade = Cadastro.Salvar(new Cidade { Nome = "São Paulo", IdEstado = Cadastro.Salvar(new Estado { Nome = "São Paulo", UF = "SP" }).Id });
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = "Avenida Paulista", Numero = "1578", Bairro = "Bela Vista", IdCidade = cidade.Id });
            Cadastro.Salvar(new UsuarioEndereco { IdUsuario = usuario.Id, IdEndereco = endereco.Id });
            // The position goes through the app's own service, so the user counts as having sent
            // one today.
            Assert.True((bool)AppEnvioSportsUsuario.App.Post("ServiceAppEnvio.svc/InsertLocalizacaoUsuario", new { IdEmpresa = cargo.IdEmpresa, IdUsuario = usuario.Id, Latitude = -23.5614, Longitude = -46.6559 })["Sucesso"]);
            var loja = Cadastro.Cliente(new Cliente { Nome = Cadastro.Unico("Loja "), CNPJ = "11444777000161", Latitude = -23.558, Longitude = -46.66, IdEmpresa = cargo.IdEmpresa },
                                        "Rua Augusta", "1500", "Consolação", "São Paulo", "SP");

            Assert.True((bool)App.Ler("SelectMelhorRotaAPI")["Sucesso"]);

            using (var contexto = new SydeRo.Context())
            {
                var distancia = contexto.Set<RespostaRotaGoogle>().Single(r => r.IdCliente == loja.Id && r.CPF == cpf);
                // The origin is taken from the user's Endereco and the destination from the
                // client's linked Endereco, each beginning with street and number.
                Assert.StartsWith("Avenida Paulista, 1578", distancia.Origem);
                Assert.StartsWith("Rua Augusta, 1500", distancia.Destino);
                Assert.Equal("0.6 km", distancia.Distancia);
            }
        }
    }
}
