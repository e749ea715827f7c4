/*
 * Finds the ClienteContaBS2 record that belongs to a client id.
 */
using BelreVik.Base;
using WellaNix.Clientes;
using SydeRo;
using System.Linq;
using QualeMex.Clientes;

namespace BelreVik.Sports
{
    public class EscolaContaBS2Repositorio : BaseRepositorio<ClienteContaBS2>
    {
        public ClienteContaBS2 SelectEscolaContaBS2PorIdCliente(int IdCliente)
        {
            using (var data = new Context())
            {
                // ToList loads every matching row before FirstOrDefault takes the first; if there
                // are none, the result is null.
                return data.ClienteContaBS2.Where(w => w.IdCliente == IdCliente).ToList().FirstOrDefault();
            }
        }
    }
}
