/*
 * Reads and updates AlunoTurma rows, which link an Aluno to a Turma, in two ways. Some methods
 * query a new Context opened and disposed within each call. Others pass SqlParameter lists to
 * stored procedures through the inherited ExecuteDataTable and ExecuteScalar helpers.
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
    public class AlunoTurmaRepositorio : BaseRepositorio<AlunoTurma>
    {
        /// <summary>
        /// Eager-loads Aluno on each active link so callers can still read it after the context is
        /// disposed.
        /// </summary>
        public List<AlunoTurma> SelectAlunoTurmaPorTurma(int IdTurma)
        {
            using (var context = new Context())
            {
                return context.AlunoTurmas.Include("Aluno").Where(w => w.IdTurma == IdTurma && w.Ativo == true).ToList();
            }
        }

        public List<AlunoTurmaGeralDTO> SelectAlunoTurmaPorTurmaGeral(int IdTurma, int IdEmpresa, int IdCliente)
        {
            var listaParametros = new List<SqlParameter>
            {
                new SqlParameter("@IdTurma", IdTurma)
                ,new SqlParameter("@IdEmpresa", IdEmpresa)
                ,new SqlParameter("@IdCliente", IdCliente)
            };

            return ExecuteDataTable("SelectAlunoTurmaPorTurma", listaParametros).ToList<AlunoTurmaGeralDTO>();
        }

        /// <summary>
        /// Loads both Aluno and Turma for the active links whose IdAluno equals the Id argument.
        /// </summary>
        public List<AlunoTurma> SelectAlunoTurmaPorAluno(int Id, int IdAluno)
        {
            using (var context = new Context())
            {
                return context.AlunoTurmas.Include("Aluno").Include("Turma").Where(w => w.IdAluno == Id && w.Ativo == true).ToList();
            }
        }

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao with local time, so two calls restore the
        /// original state. An Id with no row leaves the variable null and the next line throws.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var context = new Context())
            {
                var empresa = context.AlunoTurmas.FirstOrDefault(f => f.Id == Id);
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        public bool ExisteVagaDisponivelTurma(int IdTurma, int IdAluno)
        {
            var listaParametros = new List<SqlParameter>
            {
                new SqlParameter("@IdTurma", IdTurma)
                ,new SqlParameter("@IdAluno", IdAluno)
            };

            // The stored procedure decides whether a place is free. Its scalar result must be
            // something Convert.ToBoolean accepts, such as a bit or a number, where nonzero means
            // true.
            return Convert.ToBoolean(ExecuteScalar("SelectExisteVagaDisponivelTurma", listaParametros));
        }
    }
}
