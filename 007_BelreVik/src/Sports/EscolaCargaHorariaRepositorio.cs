/*
 * Toggles the Ativo flag of a single ClienteCargaHoraria record in a context it opens and disposes
 * itself; all other data access comes from BaseRepositorio.
 */
using SydeRo;
using WellaNix.Clientes;
using BelreVik.Base;
using System;
using System.Data.Entity;
using System.Linq;


namespace BelreVik.Sports
{
    public class EscolaCargaHorariaRepositorio : BaseRepositorio<ClienteCargaHoraria>
    {
        public void AtivarDesativar(int Id)
        {
            using (Context db = new Context())
            {
                var result = from a in db.ClienteCargaHoraria where a.Id == Id select a;
                // FirstOrDefault returns null for an unknown Id, so the next line then throws
                // NullReferenceException.
                var ProdutoSports = result.FirstOrDefault();
                ProdutoSports.Ativo = !ProdutoSports.Ativo;
                // Local server time.
                ProdutoSports.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }

    }
}
