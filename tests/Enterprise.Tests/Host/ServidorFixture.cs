using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using Xunit;

namespace Enterprise.Tests.Host
{
    /// <summary>
    /// Starts the program as the Host does, once for the tests that call it: applies the migrations
    /// and Seed to the database (the SQL Server stand-in that .ci/run starts), then opens every
    /// service at the addresses of the Host's App.config.
    /// </summary>
    public class ServidorFixture : IDisposable
    {
        public StringWriter Log { get; } = new StringWriter();
        public List<ServiceHost> Hosts { get; }

        public ServidorFixture()
        {
            global::Host.Servidor.InicializarBanco(Log);
            Hosts = global::Host.Servidor.Abrir(Log);
        }

        public void Dispose()
        {
            global::Host.Servidor.Fechar(Hosts);
        }
    }

    [CollectionDefinition("Servidor")]
    public class ServidorCollection : ICollectionFixture<ServidorFixture>
    {
    }
}
