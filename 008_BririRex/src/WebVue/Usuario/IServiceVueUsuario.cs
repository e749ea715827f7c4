/*
 * WCF service contract exposing one parameterless, void operation named DoWork.
 */
using System.ServiceModel;

namespace BririRex.WebVue.Usuario
{
    [ServiceContract]
    public interface IServiceVueUsuario
    {
        [OperationContract]
        void DoWork();
    }
}
