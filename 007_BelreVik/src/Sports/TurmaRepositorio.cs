/*
 * Reads Turma (class) data in two forms. Stored procedures return DTO lists through the inherited
 * ExecuteDataTable, with parameters held in the inherited ListaParametros member. Context queries
 * return Turma entities, using a new Context for each call. One overload of SelectTurmaPorId takes
 * a company and returns a DTO, while the other takes only an Id and returns the entity with its
 * Quadra and CategoriaTurma.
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
    public class TurmaRepositorio : BaseRepositorio<Turma>
    {
        public List<TurmaAppDTO> SelectTurmaApp(int IdEmpresa, int IdUsuario)
        {
            // The list is kept in the inherited ListaParametros member, not a local, so each call
            // replaces whatever list the previous call left there.
            ListaParametros = new List<SqlParameter>
            {
                new SqlParameter("@IdEmpresa", IdEmpresa)
                ,new SqlParameter("@IdUsuario", IdUsuario)
            };

            return ExecuteDataTable("SelectTurmaApp", ListaParametros).ToList<TurmaAppDTO>();
        }

        public List<TurmaDTO> SelectTurma(int IdEmpresa, int IdUsuario, string CampoBusca, int[] IdCliente)
        {
            ListaParametros = new List<SqlParameter>
            {
                new SqlParameter("@IdEmpresa", IdEmpresa)
                ,new SqlParameter("@IdUsuario", IdUsuario)
                ,new SqlParameter("@CampoBusca", CampoBusca)
                ,new SqlParameter("@IdCliente", IdCliente == null ? null: Geral.ConvertIntArrayToString(IdCliente))
            };

            return ExecuteDataTable("SelectTurma", ListaParametros).ToList<TurmaDTO>();
        }

        public TurmaDTO SelectTurmaPorId(int IdEmpresa, int Id)
        {
            ListaParametros = new List<SqlParameter>
            {
                new SqlParameter("@IdEmpresa", IdEmpresa)
                ,new SqlParameter("@Id", Id)
            };

            // Takes the first row the procedure returns, or null if it returns none.
            return ExecuteDataTable("SelectTurmaPorId", ListaParametros).ToList<TurmaDTO>().FirstOrDefault();
        }

        public List<Turma> SelectTurmaPorEmpresa(int IdEmpresa)
        {
            using (var context = new Context())
            {
                return context.Turmas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList();
            }
        }
        public List<Turma> SelectTurmaPorClienteEmpresa(int IdEmpresa, int IdCliente)
        {
            using (var context = new Context())
            {
                // Ids of the client's active quadras decide which rule below applies.
                var listaQuadra = context.Quadras.Where(w => w.IdCliente == IdCliente && w.Ativo == true).Select(s => s.Id).ToList();

                // Example: if the client has active quadras 4 and 7, this returns the company's
                // active turmas whose IdQuadra is 4 or 7, whatever their own IdCliente. With no
                // active quadras, it falls back to matching the turma's IdCliente directly.
                if (listaQuadra.Count > 0)
                {
                    return context.Turmas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true && listaQuadra.Contains((int)w.IdQuadra)).OrderBy(o => o.Nome).ToList();
                }
                else
                {
                    return context.Turmas.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true && w.IdCliente == IdCliente).OrderBy(o => o.Nome).ToList();
                }
            }                     
        }

        public Turma SelectTurmaPorId(int Id)
        {
            using (var context = new Context())
            {                
                // This overload does not check the company. It eager-loads Quadra and
                // CategoriaTurma so they stay readable after the context is disposed, and returns
                // null for an unknown Id.
                return context.Turmas.Include("Quadra").Include("CategoriaTurma").Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var context = new Context())
            {
                // An Id with no row leaves this null and the next line throws. Otherwise Ativo
                // flips and DataAtualizacao takes local time.
                var empresa = context.Turmas.FirstOrDefault(f => f.Id == Id);
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }
    }    
}
