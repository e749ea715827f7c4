/*
 * Links a user to a route and deactivates the link through the SOAP routing service, reading the
 * RotaUsuario row back from the database each time. Each test creates its own route, so the route
 * id alone finds its one link row.
 */
using System.Linq;
using BririRex.Web.Roteirizacao;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Roteirizacao;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Web
{
    /// <summary>ServiceWebRoteirizacao.InsertRotaUsuario and DesativarRotaUsuario over SOAP: linking a user to a route and unlinking it through RotaUsuarioBusiness.</summary>
    [Collection("Servidor")]
    public class RotaUsuarioTests
    {
        public RotaUsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// The same EnumTipoFormulario.Roteiro value fills both IdTipoRota and IdStatusRota; the
        /// tests only need a saved route of the company and read neither field.
        /// </summary>
        static Rota NovaRota(int idEmpresa)
        {
            var valor = (int)EnumTipoFormulario.Roteiro;
            return Cadastro.Salvar(new Rota { Nome = Cadastro.Unico("Rota "), IdTipoRota = valor, IdStatusRota = valor, IdEmpresa = idEmpresa });
        }

        /// <summary>
        /// Single throws when the route has no link or more than one, so every read also checks
        /// that exactly one link row exists.
        /// </summary>
        static RotaUsuario Vinculo(int idRota)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.RotaUsuarios.Single(r => r.IdRota == idRota);
        }

        [Fact]
        public void InsertVinculaOUsuarioARotaAtivo()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var rota = NovaRota(empresa.Id);

            var retorno = Soap.Canal<IServiceWebRoteirizacao>("ServiceWebRoteirizacao.svc").InsertRotaUsuario(usuario.Id, rota.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var vinculo = Vinculo(rota.Id);
            Assert.Equal(usuario.Id, vinculo.IdUsuario);
            Assert.True(vinculo.Ativo);
        }

        [Fact]
        public void DesativarSoDesativaQuandoPedido()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var rota = NovaRota(empresa.Id);
            var vinculo = Cadastro.Salvar(new RotaUsuario { IdRota = rota.Id, IdUsuario = usuario.Id });
            var servico = Soap.Canal<IServiceWebRoteirizacao>("ServiceWebRoteirizacao.svc");

            // Passing false must leave the link active, so the flag decides the deactivation, not
            // the call itself.
            Assert.True(servico.DesativarRotaUsuario(vinculo.Id, false).Sucesso);
            Assert.True(Vinculo(rota.Id).Ativo);

            Assert.True(servico.DesativarRotaUsuario(vinculo.Id, true).Sucesso);
            var desativado = Vinculo(rota.Id);
            Assert.False(desativado.Ativo);
            // Deactivation stamps DataAtualizacao as well as clearing Ativo.
            Assert.NotNull(desativado.DataAtualizacao);
        }
    }
}
