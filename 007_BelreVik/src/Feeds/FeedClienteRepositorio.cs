/*
 * Flips the active flag of one feed-client row found by id and stamps its update time, inside its
 * own context that is created and disposed within the call.
 */
using SydeRo;
using WellaNix.Feed;
using BelreVik.Base;
using System;
using System.Globalization;
using System.Linq;

namespace BelreVik.Feeds
{
    public class FeedClienteRepositorio : BaseRepositorio<FeedCliente>
    {
        public void AtivarDesativarFeedCliente(int Id)
        {
            using (Context contexto = new Context())
            {
                // If no row has this Id, FirstOrDefault gives null and the next line throws.
                FeedCliente feedCliente = contexto.FeedClientes.FirstOrDefault(f => f.Id == Id);
                feedCliente.Ativo = !feedCliente.Ativo;
                feedCliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                contexto.SaveChanges();
            }
        }
    }
}
