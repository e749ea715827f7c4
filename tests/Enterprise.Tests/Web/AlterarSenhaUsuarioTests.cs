/*
 * Changes a user's password through the SOAP web service and reads the stored value straight from
 * the database to confirm what was saved. The success test expects the new password stored exactly
 * as sent. The refusal test makes three bad requests in a row and then checks that the original
 * password is still in place.
 */
using BririRex.Web.Usuario;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Web
{
    /// <summary>ServiceWebUsuario.AlterarSenhaUsuario over SOAP: UsuarioBusiness checks the confirmation, UsuarioRepositorio the old password.</summary>
    [Collection("Servidor")]
    public class AlterarSenhaUsuarioTests
    {
        public AlterarSenhaUsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Opens a fresh context for every read, so the value comes from the database as the
        /// service left it.
        /// </summary>
        static string Senha(int id)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Usuarios.Find(id).Senha;
        }

        [Fact]
        public void SenhaAntigaCertaTrocaASenha()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "antiga");

            var retorno = Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc").AlterarSenhaUsuario(usuario.Id, "antiga", "nova", "nova");

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Senha alterada com sucesso", retorno.Mensagem);
            Assert.Equal("nova", Senha(usuario.Id));
        }

        [Fact]
        public void ConfirmacaoDiferenteSenhaAntigaErradaOuRepetidaSaoRecusadas()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "antiga");
            var servico = Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc");

            // All three calls run while the array is built, in this order; the third still sees
            // "antiga" as the current password because the first two were refused.
            var casos = new[]
            {
                new { Retorno = servico.AlterarSenhaUsuario(usuario.Id, "antiga", "nova", "outra"), Mensagem = "As senhas digitadas não são iguais!" },
                new { Retorno = servico.AlterarSenhaUsuario(usuario.Id, "errada", "nova", "nova"), Mensagem = "A senha antiga está incorreta!" },
                new { Retorno = servico.AlterarSenhaUsuario(usuario.Id, "antiga", "antiga", "antiga"), Mensagem = "A nova senha não pode ser igual a antiga!" },
            };

            foreach (var caso in casos)
            {
                Assert.False(caso.Retorno.Sucesso);
                Assert.Equal(caso.Mensagem, caso.Retorno.Mensagem);
            }
            // Checked once after all three calls, so none of the refused requests may have written
            // anything.
            Assert.Equal("antiga", Senha(usuario.Id));
        }
    }
}
