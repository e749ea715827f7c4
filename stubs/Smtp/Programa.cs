// Stand-in for the companies' SMTP servers, which can't be reached from here: an SMTP server (the
// served SmtpServer package) on 127.0.0.1 that accepts every message the program sends and delivers
// it nowhere. Each message is kept in a folder as two files with the same name: <name>.eml, the
// message as received (opens in any mail client), and <name>.json, what a test or a person reads at a
// glance (MimeKit decodes it): De, Destinatarios (the envelope's, hidden copies included), Assunto,
// Corpo (the HTML, or else the text) and Anexos (file names).
// Settings (--Name=value, or the environment variable SMTP_Name): Endereco (127.0.0.1), Porta (2525),
// Pasta (/tmp/smtp-stand-in).
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.ComponentModel;
using SmtpServer.Mail;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace Smtp
{
    public static class Programa
    {
        public static int Main(string[] args)
        {
            string endereco = Configuracao(args, "Endereco", "127.0.0.1");
            int porta = int.Parse(Configuracao(args, "Porta", "2525"));
            string pasta = Configuracao(args, "Pasta", "/tmp/smtp-stand-in");
            Directory.CreateDirectory(pasta);

            var opcoes = new SmtpServerOptionsBuilder().ServerName("localhost")
                .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Parse(endereco), porta))).Build();
            var servicos = new ServiceProvider();
            servicos.Add(new Caixa(pasta));
            var servidor = new SmtpServer.SmtpServer(opcoes, servicos).StartAsync(CancellationToken.None);
            Console.WriteLine("SMTP stand-in listening on " + endereco + ":" + porta + ", messages kept in " + pasta);
            servidor.Wait();
            return 0;
        }

        static string Configuracao(string[] args, string chave, string padrao)
        {
            var arg = args.LastOrDefault(a => a.StartsWith("--" + chave + "=", StringComparison.OrdinalIgnoreCase));
            if (arg != null) return arg.Substring(chave.Length + 3);
            var v = Environment.GetEnvironmentVariable("SMTP_" + chave);
            return string.IsNullOrEmpty(v) ? padrao : v;
        }
    }

    /// <summary>Keeps each message in the folder: as received (.eml) and its readable summary (.json).</summary>
    public class Caixa : MessageStore
    {
        private readonly string pasta;

        public Caixa(string pasta)
        {
            this.pasta = pasta;
        }

        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            var bytes = buffer.ToArray();
            var mensagem = MimeMessage.Load(new MemoryStream(bytes));
            string nome = Path.Combine(pasta, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            File.WriteAllBytes(nome + ".eml", bytes);
            var resumo = new Dictionary<string, object>
            {
                ["De"] = mensagem.From.ToString(),
                ["Destinatarios"] = transaction.To.Select(d => d.AsAddress()).ToArray(),
                ["Assunto"] = mensagem.Subject,
                ["Corpo"] = mensagem.HtmlBody ?? mensagem.TextBody,
                ["Anexos"] = mensagem.Attachments.Select(a => a.ContentDisposition?.FileName ?? a.ContentType.Name).ToArray(),
            };
            // Written beside and then renamed, so that a reader never finds half a summary.
            File.WriteAllText(nome + ".tmp", JsonSerializer.Serialize(resumo, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            File.Move(nome + ".tmp", nome + ".json");
            Console.WriteLine("Message " + Path.GetFileName(nome) + " to " + string.Join(", ", (string[])resumo["Destinatarios"]) + ": " + mensagem.Subject);
            return Task.FromResult(SmtpResponse.Ok);
        }
    }
}
