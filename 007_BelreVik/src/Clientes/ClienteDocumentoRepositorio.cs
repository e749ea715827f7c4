/*
 * Reads and toggles ClienteDocumento records with Entity Framework. Each method opens its own
 * Context and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Clientes;
using BelreVik.Base;

namespace BelreVik.Clientes
{
    public class ClienteDocumentoRepositorio : BaseRepositorio<ClienteDocumento>
    {
        public List<ClienteDocumento> SelectClienteDocumento(int IdCliente)
        {
            using (Context contexto = new Context())
            {
                // Include eager-loads Cliente and Documento with its TipoDocumento, so these stay
                // readable after the context is disposed. A client with no documents yields an
                // empty list.
                return contexto.ClienteDocumento.Include("Cliente").Include("Documento.TipoDocumento").Where(w => w.IdCliente == IdCliente).ToList();            }
        }
        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                ClienteDocumento entidade = contexto.ClienteDocumento.Where(f => f.Id == Id).FirstOrDefault();
                // The flag is flipped rather than set, so calling twice restores the original
                // value.
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }
    }
}
