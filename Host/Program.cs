using System;
using System.Threading;

namespace Host
{
    /// <summary>
    /// The program's start: opens every service of the build (see Servidor) and runs until stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var parar = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; parar.Set(); };

            try
            {
                Servidor.InicializarBanco(Console.Out);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Banco de dados indisponível: {0}", ex.GetBaseException().Message);
            }
            var hosts = Servidor.Abrir(Console.Out);
            Console.WriteLine("{0} serviços abertos. Ctrl+C para parar.", hosts.Count);

            parar.WaitOne();
            Servidor.Fechar(hosts);
            return 0;
        }
    }
}
