using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using Xunit;

namespace Enterprise.Tests.Host
{
    /// <summary>Opens every service once, at the addresses of the Host's App.config, for the tests that call them.</summary>
    public class ServidorFixture : IDisposable
    {
        public StringWriter Log { get; } = new StringWriter();
        public List<ServiceHost> Hosts { get; }

        public ServidorFixture()
        {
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
