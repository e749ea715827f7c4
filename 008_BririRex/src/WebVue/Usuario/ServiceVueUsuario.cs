/*
 * Declares a single DoWork method whose body is empty.
 */
using System.ServiceModel;

namespace BririRex.WebVue.Usuario
{
    public class ServiceVueUsuario : IServiceVueUsuario
    {
        public void DoWork()
        {
        }
    }
}
