/*
 * Tests the SOAP call that flips a user between active and inactive. Ler reads the user with a new
 * context each time, so every check sees what the service wrote rather than a cached entity.
 */
using BririRex.Web.Usuario;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Usuarios
{
    /// <summary>ServiceWebUsuario.AtivarDesativarUsuario over SOAP: each call toggles the user through UsuarioRepositorio.</summary>
    [Collection("Servidor")]
    public class AtivarDesativarUsuarioTests
    {
        public AtivarDesativarUsuarioTests(ServidorFixture servidor)
        {
        }

        static WellaNix.Usuarios.Usuario Ler(int id)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Usuarios.Find(id);
        }

        [Fact]
        public void CadaChamadaAlternaOUsuarioEADataDeDesativacao()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");
            var servico = Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc");

            // The first call turns the new user inactive and sets DataDesativado.
            Assert.True(servico.AtivarDesativarUsuario(usuario.Id).Sucesso);
            var desativado = Ler(usuario.Id);
            Assert.False(desativado.Ativo);
            Assert.NotNull(desativado.DataDesativado);

            // The second call reverses the first and clears DataDesativado.
            Assert.True(servico.AtivarDesativarUsuario(usuario.Id).Sucesso);
            var reativado = Ler(usuario.Id);
            Assert.True(reativado.Ativo);
            Assert.Null(reativado.DataDesativado);
        }

        [Fact]
        public void UsuarioInexistenteDevolveOErro()
        {
            // int.MaxValue serves as an id no user has; the call reports failure with a fixed
            // message instead of throwing.
            var retorno = Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc").AtivarDesativarUsuario(int.MaxValue);

            Assert.False(retorno.Sucesso);
            Assert.Equal("Erro ao alterar o Usuario!", retorno.Mensagem);
        }
    }
}
