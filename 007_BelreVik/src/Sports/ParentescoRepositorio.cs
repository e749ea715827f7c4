/*
 * Handles Parentesco entries per company through separate short-lived contexts. It offers a name
 * search that lists inactive entries too, a list of only active entries, a lookup by Id and an
 * active-flag toggle.
 */
using WellaNix.Sports;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using static ZenraVel.Funcoes.Geral;
namespace BelreVik.Sports
{
    public class ParentescoRepositorio : BaseRepositorio<Parentesco>
    {
        public List<Parentesco> SelectParentesco(int IdEmpresa, string CampoBusca)
        {
            using (var ctx = new SydeRo.Context())
            {
                // The company filter and the sort run in the query, then ToList materialises the
                // rows so RemoveAcento can compare names in memory. Inactive rows are kept but
                // sorted after active ones.
                var lista = ctx.Parentescos
                    .Where(w => w.IdEmpresa == IdEmpresa)
                    .OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable()
                        .Where(b => RemoveAcento(b.Nome)
                        .Contains(RemoveAcento(CampoBusca))).ToList();
                return lista;
            }
        }

        public List<Parentesco> SelectParentescoPorEmpresa(int IdEmpresa)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Unlike the search, this method leaves inactive entries out and sorts by name
                // only.
                var lista = ctx.Parentescos
                    .Where(w => w.IdEmpresa == IdEmpresa && w.Ativo)
                    .OrderBy(o => o.Nome).ToList();
                return lista;
            }
        }

        public Parentesco SelectParentescoPorId(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var result = ctx.Parentescos
                    .Where(w => w.Id == Id).FirstOrDefault();
                return result;
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Flips Ativo and updates DataAtualizacao, then writes both in one SaveChanges.
                var entidade = ctx.Parentescos.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
