/*
 * Sends templated HTML email over SMTP. Content lives in the public properties, which one of the
 * SelectConteudo* builders fills before SendEmail reads them. The constructor stores the SMTP
 * settings. SelectCorpoEmail chooses a builder by email type, then InsertConteudoEmailBotao keeps
 * or clears the button. SendEmail picks a layout file from the app settings, fills its
 * placeholders from the properties and sends the message through a client built from the SMTP
 * settings. Every property is shared, mutable state, so a value left by an earlier builder stays
 * until something overwrites it.
 */
using System.Net;
using System.Net.Mail;
using System.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using Sistema = ZenraVel.Enums;

namespace ZenraVel.Funcoes
{
    public class Email
    {
        #region Propriedades

        public string SmtpServer { get; set; }
        public int? SMTPPorta { get; set; }
        public string SMTPUsuario { get; set; }
        public string SMTPSenha { get; set; }
        public string SMTPEmailDe { get; set; }
        public bool SMTPSSL { get; set; }
        /// <summary>
        /// HTML that SendEmail puts into the [[CONTEUDO]] placeholder as is; each builder encodes
        /// the user values it appends before storing the result here.
        /// </summary>
        public string CorpoEmail { get; set; }
        public string Titulo { get; set; }
        public string Assunto { get; set; }
        public string EmailHTML { get; set; }
        public string Botao { get; set; }
        public string LinkBotao { get; set; }
        public string Nota { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Text read by SelectConteudoEmailErroIntegracao and SelectConteudoEmailCoaching, so it
        /// must be set before they run; the Data parameters of the ruptura, check-list and status
        /// builders hide it and are unrelated.
        /// </summary>
        public string Data { get; set; }
        public bool HabilitaBotao { get; set; }

        #endregion
        #region Protected

        /// <summary>
        /// A new client is built on every access from the current property values, so changes made
        /// after construction apply to the next send; when SMTPPorta is null the client keeps its
        /// default port.
        /// </summary>
        protected SmtpClient GetSmptClient
        {
            get
            {
                SmtpClient client = new SmtpClient(this.SmtpServer);
                if (SMTPPorta.HasValue)
                {
                    client.Port = SMTPPorta.Value;
                }
                NetworkCredential NetworkCred = new NetworkCredential(SMTPUsuario, SMTPSenha);
                client.Credentials = NetworkCred;
                client.EnableSsl = SMTPSSL;

            
                return client;
            }
        }

        #endregion

        public Email(string smtpServer, int? smtpPorta, string smtpUsuario, string smtpSenha, string smtpEmailDe, bool smtpSSL, string emailHTML)
        {
            SmtpServer = smtpServer;
            // A port of 0 counts as no port, so the client keeps its default: 0 becomes null,
            // while 587 stays 587.
            SMTPPorta = smtpPorta == 0 ? null : smtpPorta;
            SMTPUsuario = smtpUsuario;
            SMTPSenha = smtpSenha;
            SMTPEmailDe = smtpEmailDe;
            SMTPSSL = smtpSSL;
            EmailHTML = emailHTML;
        }


        /// <param name="emailPara"></param> email para que sera enviada a mensagem
        /// <param name="copia"></param> email que sera copiado
        /// <param name="copiaOculta"></param> email que sera copiado no modo oculto
        /// <param name="anexos"></param> arquivos que serao enviados no email
        public void SendEmail(string emailPara, string copia = null, string copiaOculta = null, List<string> anexos = null, bool layoutPadrao = true)
        {
            // Every exception inside is rethrown, so callers can tell whether the mail was sent.
            try
            {
                // The message goes from SMTPEmailDe to emailPara; the using block disposes it, and
                // the attachment streams with it, after Send returns or throws.
                using (MailMessage mailMessage = new MailMessage(this.SMTPEmailDe, emailPara))
                {
                    mailMessage.Subject = this.Assunto;


                    mailMessage.IsBodyHtml = true;
                    mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                

                    // The layout depends on the button: an empty Botao gives the
                    // LayoutEmailSemBotao setting and any other value gives LayoutEmailBotao; both
                    // are resolved against the application base directory, so the value EmailHTML
                    // got in the constructor is always replaced here.
                    if (string.IsNullOrEmpty(Botao))
                    {
                        EmailHTML = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["LayoutEmailSemBotao"]);
                    }
                    else
                    {

                        EmailHTML = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["LayoutEmailBotao"]);
                    }

                    // When layoutPadrao is false, LayoutEmailIS wins whatever Botao holds; for
                    // example Botao "Alterar Senha" with layoutPadrao false still reads
                    // LayoutEmailIS.
                    if (!layoutPadrao)
                    {
                        EmailHTML = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["LayoutEmailIS"]);
                    }

                    // A null or empty copy address is skipped, so CC and BCC stay empty unless a
                    // value is given.
                    if (!String.IsNullOrEmpty(copia))
                    {
                        mailMessage.CC.Add(copia);
                    }

                    if (!String.IsNullOrEmpty(copiaOculta))
                    {
                        mailMessage.Bcc.Add(copiaOculta);
                    }

                    // Each entry is a file path opened as an attachment; a null or empty list adds
                    // none.
                    if (anexos != null && anexos.Count > 0)
                    {
                        foreach (string arquivo in anexos)
                        {
                            mailMessage.Attachments.Add(new Attachment(arquivo));
                        }
                    }

                    // The whole template is read, then each placeholder is replaced in turn; a
                    // null property removes its placeholder, because String.Replace with a null
                    // value deletes the match.
                    using (StreamReader reader = File.OpenText(EmailHTML))
                    {
                        mailMessage.Body = reader.ReadToEnd();

                        mailMessage.Body = mailMessage.Body.Replace("[[TITULO]]", this.Titulo);
                        mailMessage.Body = mailMessage.Body.Replace("[[CONTEUDO]]", this.CorpoEmail);
                        mailMessage.Body = mailMessage.Body.Replace("[[BOTAO]]", this.Botao);
                        mailMessage.Body = mailMessage.Body.Replace("[[LINKBOTAO]]", this.LinkBotao);
                        mailMessage.Body = mailMessage.Body.Replace("[[LINKBOTAO]]", this.LinkBotao);
                        // The flag is written as "True" or "False", which the template gets as
                        // text.
                        mailMessage.Body = mailMessage.Body.Replace("[[HABILITABOTAO]]", this.HabilitaBotao.ToString());
                    }

                    // Sending happens inside the using block, so the message and its attachments
                    // are still open while the client writes them.
                    this.GetSmptClient.Send(mailMessage);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Ids that match none of the cases leave every property unchanged. Each case runs its
        /// content builder first and InsertConteudoEmailBotao second, because the builders set
        /// Botao and LinkBotao and the second call may then clear them.
        /// </summary>
        public void SelectCorpoEmail(int IdTipoEmail, List<EmailDestinatario> Destinatarios, string assunto = null, string titulo = null, string corpo = null)
        {
            switch (IdTipoEmail)
            {
                // Password recovery and email confirmation share the same content and both keep
                // the button; both need at least one recipient, because an empty list yields null
                // and reading Usuario from it throws.
                case (int)Sistema.EnumTipoEmail.RecuperacaoSenha:
                    this.SelectConteudoEmailResetSenha(Destinatarios.FirstOrDefault());
                    this.InsertConteudoEmailBotao(true);
                    break;
                // The coaching body also reads the Data, Observacao and Nota properties, so the
                // caller sets them before this call.
                case (int)Sistema.EnumTipoEmail.EmailCoachingLanrirel:
                    this.SelectConteudoEmailCoaching(Destinatarios);
                    this.InsertConteudoEmailBotao(false);
                    break;
                case (int)Sistema.EnumTipoEmail.ConfirmacaoEmail:
                    this.SelectConteudoEmailResetSenha(Destinatarios.FirstOrDefault());
                    this.InsertConteudoEmailBotao(true);
                    break;
                case (int)Sistema.EnumTipoEmail.ErroIntegracao:
                    // This case sets the body, and Assunto and Titulo from the given arguments.
                    SelectConteudoEmailErroIntegracao(assunto, titulo);
                    this.InsertConteudoEmailBotao(false);
                    break;
                // This content is fixed; the caller passes the report files to SendEmail as
                // attachments.
                case (int)Sistema.EnumTipoEmail.RelatoriosAutomaticos:
                    this.SelectConteudoEmailRelatoriosAutomaticos();
                    this.InsertConteudoEmailBotao(false);
                    break;
                // Only this case passes corpo, as the body text.
                case (int)Sistema.EnumTipoEmail.Chamado:
                    SelectConteudoEmailChamado(assunto, corpo);
                    this.InsertConteudoEmailBotao(false);
                    break;
            }
        }

        /// <summary>
        /// Convert.ToDateTime parses Data with the current culture, so the same text can give a
        /// different date elsewhere, and text that cannot be parsed throws FormatException. Titulo
        /// is not set here and keeps whatever it held before.
        /// </summary>
        public void SelectConteudoEmailRuptura(List<string> Produtos, string Usuario, string Data, string Cliente, string Endereco)
        {
            DateTime dataCriacao = System.Convert.ToDateTime(Data);

            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("<strong>Usuário:</strong> " + WebUtility.HtmlEncode(Usuario));
            BodyHtml.Append("<br />");
            // The colons are quoted so they always appear as colons instead of the culture's time
            // separator; the pattern gives day/month/year and then a 24-hour time with seconds.
            BodyHtml.Append("<strong>Data:</strong> " + dataCriacao.ToString("dd/MM/yyyy HH':'mm':'ss"));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<strong>Cliente:</strong> " + WebUtility.HtmlEncode(Cliente));
            BodyHtml.Append("<br />");
            BodyHtml.Append(WebUtility.HtmlEncode(Endereco));
            BodyHtml.Append("<br /><br />");

            BodyHtml.Append("<strong>Ruptura de produto(s):</strong>");
            // Each product goes on its own line after the heading; an empty list leaves only the
            // heading.
            foreach (string produto in Produtos)
            {
                BodyHtml.Append("<br />");
                BodyHtml.Append(WebUtility.HtmlEncode(produto));
            }

            CorpoEmail = BodyHtml.ToString();
            // Cliente is encoded in the body but goes into the subject raw, since the subject is
            // plain text.
            Assunto = "Ruptura de Produto(s) - " + Cliente;
        }

        public void SelectConteudoEmailConformidadeCheckList(List<string> Questionarios, string Usuario, string Data)
        {
            DateTime dataCriacao = System.Convert.ToDateTime(Data);

            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("<strong>Usuário:</strong> " + WebUtility.HtmlEncode(Usuario));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<strong>Data:</strong> " + dataCriacao.ToString("dd/MM/yyyy HH':'mm':'ss"));
            BodyHtml.Append("<br /><br />");

            BodyHtml.Append("<strong>Inconformidade no(s) check-list(s):</strong>");
            foreach (string questionario in Questionarios)
            {
                BodyHtml.Append("<br />");
                BodyHtml.Append(WebUtility.HtmlEncode(questionario));
            }

            CorpoEmail = BodyHtml.ToString();
            Assunto = "Inconformidade de Check-list(s) - ";
        }

        public void SelectConteudoEmailStatus(string Usuario, DateTime Data, string Cliente, string Status, string descricao)
        {
            // Data is already a DateTime, so the conversion returns it unchanged.
            DateTime dataCriacao = System.Convert.ToDateTime(Data);

            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("<strong>Usuário:</strong> " + WebUtility.HtmlEncode(Usuario));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<strong>Data:</strong> " + dataCriacao.ToString("dd/MM/yyyy HH':'mm':'ss"));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<strong>Cliente:</strong> " + WebUtility.HtmlEncode(Cliente));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<strong>Status:</strong> Relatório - " + WebUtility.HtmlEncode(Status));
            BodyHtml.Append("<br />");
            BodyHtml.Append("<br />");
            BodyHtml.Append(WebUtility.HtmlEncode(descricao));

            CorpoEmail = BodyHtml.ToString();
            Assunto = "Relatorio final - " + Cliente;
        }

        /// <summary>
        /// corpoEmail is used as HTML without encoding. When AssuntoPredefinido is given, Assunto
        /// is set to it.
        /// </summary>
        public void SelectConteudoEmailFormularioExterno(StringBuilder corpoEmail, string QRCode, string AssuntoPredefinido = null)
        {
            CorpoEmail = corpoEmail.ToString();
            // An empty AssuntoPredefinido counts as missing, so the subject becomes the fixed
            // prefix followed by QRCode.
            if (String.IsNullOrEmpty(AssuntoPredefinido))
            {
                Assunto = "Solicitação Externa - " + QRCode;
            }
            else
            {
                Assunto = AssuntoPredefinido;
            }
        }

        /// <summary>
        /// The body is built from the Data and Observacao properties, both encoded; the assunto and
        /// Titulo arguments only set the subject and the title.
        /// </summary>
        public void SelectConteudoEmailErroIntegracao(string assunto, string Titulo)
        {
            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("Ocorreu um erro na integração - " + WebUtility.HtmlEncode(Data));
            BodyHtml.Append("<br /><br />");
            BodyHtml.Append("<strong>OBSERVAÇÕES:</strong> ");
            BodyHtml.Append("<br />");
            BodyHtml.Append(WebUtility.HtmlEncode(this.Observacao));
            BodyHtml.Append("<br /><br />");

            CorpoEmail = BodyHtml.ToString();
            Assunto = assunto;
            // "this." is needed because the Titulo parameter hides the property of the same name.
            this.Titulo = Titulo;
        }

        public void SelectConteudoEmailChamado(string assunto, string corpo)
        {
            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("<br /><br />");
            // assunto is encoded for the heading in the body and set raw as the subject.
            BodyHtml.Append("<h4 style=\"margin-left: 80px; margin-top: 0px; margin-bottom: 10px; text-align: left; font-family: Roboto; color: #787878;\">" + WebUtility.HtmlEncode(assunto) + "</h4>");            
            BodyHtml.Append("<p style=\"margin-left: 80px; margin-bottom: 0px; text-align: left; min-height: 30px; font-family: Roboto; color: #787878;\">" + WebUtility.HtmlEncode(corpo) + "</p>");
            BodyHtml.Append("<br /><br />");

            CorpoEmail = BodyHtml.ToString();
            Assunto = assunto;
            // An empty title makes the [[TITULO]] placeholder disappear from the layout.
            Titulo = "";
        }

        public void SelectConteudoEmailRelatoriosAutomaticos()
        {
            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("<br /><br />");
            BodyHtml.Append("<h4 style=\"margin-left: 80px; margin-top: 0px; margin-bottom: 10px; text-align: left; font-family: Roboto; color: #787878;\">Relatórios Automáticos</h4>");
            BodyHtml.Append("<p style=\"margin-left: 80px; margin-bottom: 0px; text-align: left; min-height: 30px; font-family: Roboto; color: #787878;\">Prezado(a), segue em anexo o relatório agendado.</p>");
            BodyHtml.Append("<br /><br />");

            CorpoEmail = BodyHtml.ToString();
            Assunto = "Relatórios Automáticos";
            // As in the chamado builder, the empty title clears [[TITULO]].
            Titulo = "";
        }

        public void SelectConteudoEmailCoaching(List<EmailDestinatario> Destinatarios)
        {

            StringBuilder BodyHtml = new StringBuilder();

            BodyHtml.Append("Abaixo informações referentes ao coaching realizado na data: " + WebUtility.HtmlEncode(this.Data));
            BodyHtml.Append("<br /><br />");

            // Each recipient adds one "Cargo: Usuario" line; an empty list leaves only the date
            // line and the observations.
            foreach (EmailDestinatario Destinatario in Destinatarios)
            {
                BodyHtml.Append("<br />");
                BodyHtml.Append("<strong>" + WebUtility.HtmlEncode(Destinatario.Cargo) + ":</strong> " + WebUtility.HtmlEncode(Destinatario.Usuario));
            }

            BodyHtml.Append("<br /><br />");

            BodyHtml.Append("<strong>OBSERVAÇÕES:</strong> ");
            BodyHtml.Append("<br />");
            BodyHtml.Append(WebUtility.HtmlEncode(this.Observacao));
            BodyHtml.Append("<br /><br />");

            BodyHtml.Append("<strong>NOTA:</strong> " + WebUtility.HtmlEncode(this.Nota));

            CorpoEmail = BodyHtml.ToString();
            Assunto = "Coaching Realizado";
            Titulo = "Coaching Realizado";
        }

        /// <summary>
        /// The parameter is a single recipient. Botao and LinkBotao are set here so that
        /// InsertConteudoEmailBotao(true) keeps them and SendEmail picks the button layout.
        /// </summary>
        public void SelectConteudoEmailResetSenha(EmailDestinatario Destinatarios)
        {
            StringBuilder BodyHtml = new StringBuilder();
            BodyHtml.Append(WebUtility.HtmlEncode(Destinatarios.Usuario) + ", conforme sua solicitação, clique no botão abaixo para finalizar a alteração de sua senha !");

            CorpoEmail = BodyHtml.ToString();
            Assunto = "Recuperação de Senha";
            Titulo = "Recuperação de Senha";
            Botao = "Alterar Senha";
            LinkBotao = "http://www.plataforma.example";
        }

        /// <summary>
        /// With false, both fields are emptied, so a later SendEmail picks the layout without a
        /// button and fills [[BOTAO]] and [[LINKBOTAO]] with empty text; with true, the values from
        /// the builder stay.
        /// </summary>
        public void InsertConteudoEmailBotao(bool habilitaBotao)
        {
            HabilitaBotao = habilitaBotao;
            if (!habilitaBotao)
            {
                this.Botao = string.Empty;
                this.LinkBotao = string.Empty;
            }
        }

        /// <summary>
        /// Only Usuario and Cargo are read in this class.
        /// </summary>
        public class EmailDestinatario
        {
            public int IdUsuario { get; set; }
            public string Usuario { get; set; }
            public string Email { get; set; }
            public string Cargo { get; set; }
        }

    }
}
