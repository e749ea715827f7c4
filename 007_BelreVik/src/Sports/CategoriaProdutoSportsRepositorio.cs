/*
 * Lists a company's active product categories and inverts a category's Ativo flag, each method in
 * its own short-lived Context.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using System.Data.Entity;
using QualeMex.Sports;

namespace BelreVik.Sports
{
    public class CategoriaProdutoSportsRepositorio : BaseRepositorio<CategoriaProdutoSports>
    {
        public List<CategoriaProdutoSports> SelectCategoriaProdutoSports(int IdEmpresa)
        {
            using (var data = new Context())
            {
                // ToList materializes the result while the context is open, so callers get a
                // finished list ordered by Nome.
                return data.CategoriaProdutoSports.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo).OrderBy(o => o.Nome).ToList();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var data = new Context())
            {
                // An unknown Id leaves entidade null, so the next line throws and SaveChanges is
                // never reached.
                var entidade = data.CategoriaProdutoSports.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }
    }
}
