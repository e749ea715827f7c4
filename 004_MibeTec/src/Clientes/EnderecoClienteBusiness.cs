/*
 * An empty class with no state and a do-nothing constructor.
 */
using MibeTec.Global;
using QualeMex.Clientes;
using QualeMex.Global;

namespace MibeTec.Clientes
{
    public class EnderecoClienteBusiness
    {
        public EnderecoClienteBusiness()
        {

        }

    }
}
