/*
 * Loads a student's medical notes with their disease and disease type, finds one note by Id, and
 * toggles a note's Ativo flag. Each method opens and disposes its own Context, so anything the
 * caller reads later must be eager-loaded with Include. Inactive notes are returned too, sorted
 * after active ones.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace BelreVik.Sports
{
    public class ObservacoesMedicasRepositorio : BaseRepositorio<ObservacoesMedicas>
    {
        public List<ObservacoesMedicas> SelectObservacoesMedicasPorAluno(int IdAluno)
        {
            using (Context db = new Context())
            {
                // Both Doenca levels are included so they can be read after the context is
                // disposed; the later orderby becomes the primary sort, so active notes come
                // first.
                var result = from ObservacoesMedicas in db.ObservacoesMedicas
                                                                .Include("Doenca")
                                                                .Include("Doenca.TipoDoenca")
                             where ObservacoesMedicas.IdAluno == IdAluno
                             orderby ObservacoesMedicas.Descricao
                             orderby ObservacoesMedicas.Ativo descending
                             select ObservacoesMedicas;

                // ToList runs the query while the context is still open.
                return result.ToList();
            }
        }

        public ObservacoesMedicas SelectObservacoesMedicasPorId(int Id)
        {
            using (Context db = new Context())
            {
                var result = from ObservacoesMedicas in db.ObservacoesMedicas
                             where ObservacoesMedicas.Id == Id
                             select ObservacoesMedicas;

                // Returns null when no note has this Id.
                return result.FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (Context db = new Context())
            {
                var result = from a in db.ObservacoesMedicas where a.Id == Id select a;
                // Null for an unknown Id, which makes the next line throw.
                var ObservacoesMedicas = result.FirstOrDefault();
                ObservacoesMedicas.Ativo = !ObservacoesMedicas.Ativo;
                ObservacoesMedicas.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
