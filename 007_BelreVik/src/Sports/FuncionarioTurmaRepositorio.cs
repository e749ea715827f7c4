/*
 * Reads the staff assigned to a class (turma) either through Entity Framework, with each user
 * eager-loaded, or through a stored procedure scoped by company and client, and toggles an
 * assignment's Ativo flag. EF methods each open and dispose their own Context, so the returned
 * entities are detached.
 */
using WellaNix.Sports;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Funcoes;
using System.Data.Entity;

namespace BelreVik.Sports
{
    public class FuncionarioTurmaRepositorio : BaseRepositorio<UsuarioTurma>
    {

        public List<UsuarioTurma> SelectFuncionarioTurmaPorTurma(int IdTurma)
        {
            using (Context db = new Context())
            {
                // Usuario is included because the context is disposed before the caller reads the
                // results, so lazy loading would not be available; inactive assignments are
                // filtered out.
                var result = from UsuarioTurma in db.UsuarioTurmas
                                    .Include("Usuario")
                             where UsuarioTurma.IdTurma == IdTurma && UsuarioTurma.Ativo
                             select UsuarioTurma;

                return result.ToList();
            }
        }

        public List<QualeMex.Sports.FuncionarioTurmaGeralDTO> SelectFuncionarioTurmaPorTurmaGeral(int IdTurma, int IdEmpresa, int IdCliente)
        {
            // A local list is used here instead of the shared ListaParametros field.
            List<System.Data.SqlClient.SqlParameter> lista = new List<System.Data.SqlClient.SqlParameter>();
            lista.Add(new System.Data.SqlClient.SqlParameter("@IdTurma", IdTurma));
            lista.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            lista.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente));
            return ExecuteDataTable("SelectFuncionarioTurmaPorTurma", lista).ToList<QualeMex.Sports.FuncionarioTurmaGeralDTO>();
        }

        public void AtivarDesativar(int Id)
        {
            using (Context db = new Context())
            {
                var result = from a in db.UsuarioTurmas where a.Id == Id select a;
                // Null for an unknown Id, which makes the next line throw.
                var UsuarioTurma = result.FirstOrDefault();
                UsuarioTurma.Ativo = !UsuarioTurma.Ativo;
                // Only the image path is copied; each row becomes one list entry, with no
                // de-duplication.
                UsuarioTurma.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }

    }
}
