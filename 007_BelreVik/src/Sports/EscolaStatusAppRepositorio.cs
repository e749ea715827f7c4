/*
 * Inverts the Ativo flag on a client's ClienteStatusApp record and stamps DataAtualizacao.
 */
using BelreVik.Base;
using WellaNix.Clientes;
using SydeRo;
using System;
using System.Linq;

namespace BelreVik.Sports
{
    public class EscolaStatusAppRepositorio : BaseRepositorio<ClienteStatusApp>
    {     
        
        public void AtivarDesativar(int Id)
        {
            using (var data = new Context())
            {
                // Id is compared with IdCliente, so callers pass a client id; the first matching
                // record changes, and none found throws on the next line.
                var entidade = data.ClienteStatusApp.FirstOrDefault(f => f.IdCliente == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }
    }
}
