using System;
using System.ServiceModel;

namespace Enterprise.Tests.Global
{
    /// <summary>A SOAP client of one service of the Host, as the web front end calls it.</summary>
    public static class Soap
    {
        public static TContrato Canal<TContrato>(string servico)
        {
            var endereco = new Uri(new Uri(System.Configuration.ConfigurationManager.AppSettings["SoapBaseAddress"]), servico);
            return new ChannelFactory<TContrato>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(endereco)).CreateChannel();
        }
    }
}
