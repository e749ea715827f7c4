using System.IO;
using System.Linq;
using System.Threading;
using Enterprise.Tests.Dados;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace Enterprise.Tests.EmailModelos
{
    /// <summary>
    /// The mail stand-in (stubs/Smtp, which .ci/run starts): a company whose SMTP settings point at
    /// it, and the summary (.json) of a message it kept.
    /// </summary>
    public static class CaixaDeEmail
    {
        public const string Pasta = "/tmp/smtp-stand-in";
        public const string Remetente = "plataforma@empresa.example";

        public static Empresa EmpresaComSmtp()
        {
            var companhia = Cadastro.Salvar(new Companhia { Nome = Cadastro.Unico("Companhia ") });
            return Cadastro.Salvar(new Empresa
            {
                Nome = Cadastro.Unico("Empresa "), CNPJ = "12345678000199", IdCompanhia = companhia.Id,
                SMTP = "127.0.0.1", SMTPPorta = 2525, SMTPUsuario = "plataforma", SMTPSenha = "senha", SMTPEmailDe = Remetente
            });
        }

        public static string Destinatario()
        {
            return Cadastro.Unico("destino") + "@empresa.example";
        }

        /// <summary>A user of the company with an e-mail address of its own.</summary>
        public static Usuario UsuarioComEmail(Empresa empresa)
        {
            var usuario = Cadastro.Usuario(empresa, "senha");
            using (var contexto = new SydeRo.Context())
            {
                usuario.Email = contexto.Usuarios.Find(usuario.Id).Email = Destinatario();
                contexto.SaveChanges();
            }
            return usuario;
        }

        /// <summary>The message the stand-in kept for this address, waited for a few seconds.</summary>
        public static JObject Mensagem(string destinatario)
        {
            for (int tentativa = 0; tentativa < 25; tentativa++)
            {
                var mensagem = (Directory.Exists(Pasta) ? Directory.GetFiles(Pasta, "*.json") : new string[0])
                    .Select(arquivo => JObject.Parse(File.ReadAllText(arquivo)))
                    .FirstOrDefault(m => m["Destinatarios"].Any(d => (string)d == destinatario));
                if (mensagem != null)
                    return mensagem;
                Thread.Sleep(200);
            }
            throw new Xunit.Sdk.XunitException("The mail stand-in kept no message to " + destinatario + " in " + Pasta);
        }
    }
}
