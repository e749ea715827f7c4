/*
 * Lists CategoriaTurma rows for a company, optionally narrowed to one turma's category. Each
 * method opens and disposes its own Context.
 */
using WellaNix.Sports;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Linq;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Data;

namespace BelreVik.Sports
{
    public class CategoriaTurmaRepositorio : BaseRepositorio<CategoriaTurma>
    {
        public List<CategoriaTurma> SelectCategoriaTurmaPorEmpresa(int IdEmpresa)
        {
            using (var context = new Context())
            {
                return context.CategoriaTurmas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList();
            }
        }

        public List<CategoriaTurma> SelectCategoriaTurmaPorTurma(int IdEmpresa, int IdTurma)
        {
            using (var context = new Context())
            {
                // Collects the IdCategoriaTurma of every turma matching IdTurma. The next query
                // then returns only those categories, and only when they are active and belong to
                // IdEmpresa. An unknown turma gives an empty list.
                var listaCategoria = context.Turmas.Where(w => w.Id == IdTurma).Select(s => s.IdCategoriaTurma).ToList();

                return context.CategoriaTurmas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true && listaCategoria.Contains(w.Id)).OrderBy(o => o.Nome).ToList();
            }
        }

        public CategoriaTurma SelectCategoriaTurmaPorId(int Id)
        {
            using (var context = new Context())
            {
                // Returns null when no row has this Id.
                return context.CategoriaTurmas.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

    }
}
