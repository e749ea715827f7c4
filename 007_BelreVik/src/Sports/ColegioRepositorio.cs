using SydeRo;
using WellaNix.Sports;
using System;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.Sports
{
    public class ColegioRepositorio : BaseRepositorio<Colegio>
    {
        public List<Colegio> SelectColegio(int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            using (Context ctx = new Context())
            {
                // IdCliente.Value throws for rows without a client, and an empty IdCliente array
                // returns nothing. Active schools come first, each group ordered by description,
                // and as with health plans the text filter runs in memory.
                return ctx.Colegios.Where(w => w.IdEmpresa == IdEmpresa && IdCliente.Contains(w.IdCliente.Value)).OrderByDescending(o => o.Ativo).ThenBy(o => o.Descricao).ToList().AsEnumerable().Where(b => Geral.RemoveAcento(b.Descricao).Contains(Geral.RemoveAcento(CampoBusca))).ToList();
            }
        }

        public Colegio SelectColegioPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                return ctx.Colegios.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public List<Colegio> SelectColegioPorEmpresa(int IdEmpresa, int IdCliente)
        {
            using (Context ctx = new Context())
            {
                // Inactive schools are included, and rows with a null IdCliente never match.
                return ctx.Colegios.Where(w => w.IdEmpresa == IdEmpresa && w.IdCliente == IdCliente).ToList();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                // A missing Id gives null here and the toggle throws.
                Colegio Colegio = ctx.Colegios.FirstOrDefault(f => f.Id == Id);
                Colegio.Ativo = !Colegio.Ativo;
                Colegio.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
