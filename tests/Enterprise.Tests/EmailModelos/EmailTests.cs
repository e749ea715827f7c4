/*
 * Sends mail three ways: the SendEmailTeste JSON operation, EmailBusiness called in process, and a
 * ZenraVel.Funcoes.Email built by hand. Each message is read back from CaixaDeEmail by the address
 * it was sent to, then sender, subject, HTML body, attachments and recipients are checked. Each
 * test builds its own company, user or recipient, so no test reads another's message.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using MibeTec.Global;
using Xunit;

namespace Enterprise.Tests.EmailModelos
{
    /// <summary>
    /// E-mails go out through the company's SMTP settings (EmailBusiness, ZenraVel.Funcoes.Email) in
    /// the HTML layout that the settings name, and reach the mail stand-in.
    /// </summary>
    [Collection("Servidor")]
    public class EmailTests
    {
        public EmailTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OEmailDeTesteChegaNoLayoutSemBotao()
        {
            var empresa = CaixaDeEmail.EmpresaComSmtp();
            var para = CaixaDeEmail.Destinatario();

            // habilitaBotao=true is sent, yet the body asserts below require no link, so the test
            // e-mail must come without a button whatever this flag says.
            new WebClient().DownloadString(System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"]
                + "ServiceAppResposta.svc/SendEmailTeste?IdEmpresa=" + empresa.Id + "&emailPara=" + para + "&habilitaBotao=true");

            var mensagem = CaixaDeEmail.Mensagem(para);
            Assert.Equal(CaixaDeEmail.Remetente, (string)mensagem["De"]);
            var corpo = (string)mensagem["Corpo"];
            // An empty h2 shows the test mail has no title; the next two checks fail if any text
            // starting with [[ is left or an anchor is rendered.
            Assert.Contains("<h2></h2>", corpo);
            Assert.DoesNotContain("[[", corpo);
            Assert.DoesNotContain("<a ", corpo);
        }

        [Fact]
        public void ARecuperacaoDeSenhaLevaOBotaoAoUsuarioDoEmail()
        {
            var empresa = CaixaDeEmail.EmpresaComSmtp();
            var usuario = CaixaDeEmail.UsuarioComEmail(empresa);

            new EmailBusiness().SendEmailResetSenha(empresa.Id, usuario.Email);

            var mensagem = CaixaDeEmail.Mensagem(usuario.Email);
            Assert.Equal("Recuperação de Senha", (string)mensagem["Assunto"]);
            var corpo = (string)mensagem["Corpo"];
            Assert.Contains("<h2>Recuperação de Senha</h2>", corpo);
            // The user's name is HTML-encoded in the body, so the expected text encodes it too; a
            // name with an accent or & would not match otherwise.
            Assert.Contains(WebUtility.HtmlEncode(usuario.Nome) + ", conforme sua solicitação", corpo);
            // The link carries a data-habilitado attribute holding a .NET bool, which renders as
            // True.
            Assert.Contains("href=\"http://www.plataforma.example\" data-habilitado=\"True\"", corpo);
            Assert.Contains(">Alterar Senha</a>", corpo);
        }

        [Fact]
        public void ORelatorioAutomaticoLevaOAnexoEAsCopiasOcultas()
        {
            var empresa = CaixaDeEmail.EmpresaComSmtp();
            var para = CaixaDeEmail.Destinatario();
            var anexo = Path.Combine(Path.GetTempPath(), Cadastro.Unico("relatorio") + ".xlsx");
            // Three bytes are enough, because only the attachment's file name is checked on the
            // received message.
            File.WriteAllBytes(anexo, new byte[] { 1, 2, 3 });

            new EmailBusiness().SendEmailRelatoriosAutomaticos(empresa.Id, para, new List<string> { anexo });

            var mensagem = CaixaDeEmail.Mensagem(para);
            Assert.Equal("Relatórios Automáticos", (string)mensagem["Assunto"]);
            Assert.Contains("segue em anexo o relatório agendado", (string)mensagem["Corpo"]);
            // Attachments are compared by file name alone; the temp folder path is not part of
            // what arrives.
            Assert.Equal(new[] { Path.GetFileName(anexo) }, mensagem["Anexos"].Select(a => (string)a));
            // The recipients must include one fixed address that is never passed to the call, so
            // the hidden copies come from the service's own settings.
            Assert.Contains("carlos.mendes@fornecedor.example", mensagem["Destinatarios"].Select(d => (string)d));
        }

        [Fact]
        public void OErroDeIntegracaoLevaOAssuntoEOTituloDados()
        {
            var para = CaixaDeEmail.Destinatario();
            // Built with host, port, credentials and sender given directly, rather than from a
            // company's SMTP settings.
            var email = new global::ZenraVel.Funcoes.Email("127.0.0.1", 2525, "plataforma", "senha", CaixaDeEmail.Remetente, false, null);
            // Set before SelectCorpoEmail and SendEmail; the body is later checked for Observacao.
            email.Data = "10/03/2026";
            email.Observacao = "Pedido recusado";

            // The assertions show that the third argument becomes the subject and the fourth the
            // h2 title.
            email.SelectCorpoEmail((int)global::ZenraVel.Enums.EnumTipoEmail.ErroIntegracao, null, "Erro no envio - Drarora", "Falha no pedido");
            email.SendEmail(para);

            var mensagem = CaixaDeEmail.Mensagem(para);
            Assert.Equal("Erro no envio - Drarora", (string)mensagem["Assunto"]);
            var corpo = (string)mensagem["Corpo"];
            Assert.Contains("<h2>Falha no pedido</h2>", corpo);
            Assert.Contains("Pedido recusado", corpo);
        }
    }
}
