/*
 * Manages the links between students and their guardians, each method using its own Context.
 */
using SydeRo;
using WellaNix.Sports;
using System;
using BelreVik.Base;
using QualeMex.Sports;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class ResponsavelAlunoRepositorio : BaseRepositorio<ResponsavelAluno>
    {
        public List<ResponsavelAluno> SelectResponsavelPorAluno(int Id)
        {
            using (Context ctx = new Context())
            {
                // Include loads each Responsavel with its Sexo and Parentesco in the same query,
                // so they are filled after the context is disposed; only active links for the
                // student Id are kept.
                return ctx.ResponsavelAlunos.Include("Responsavel.Sexo").Include("Responsavel.Parentesco").Where(w => w.IdAluno == Id && w.Ativo == true).ToList();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                ResponsavelAluno Responsavel = ctx.ResponsavelAlunos.FirstOrDefault(f => f.Id == Id);
                Responsavel.Ativo = !Responsavel.Ativo;
                Responsavel.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Unlike AtivarDesativar, repeated calls leave the link inactive; an unknown Id still
        /// throws on the null record.
        /// </summary>
        public void Desativar(int Id)
        {
            using (Context ctx = new Context())
            {
                ResponsavelAluno Responsavel = ctx.ResponsavelAlunos.FirstOrDefault(f => f.Id == Id);
                Responsavel.Ativo = false;
                Responsavel.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
