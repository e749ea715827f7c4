/*
 * Reads and updates courts, their images and their hour schedules for one company. Each method
 * opens its own Context and disposes it before returning, so returned entities come back detached,
 * with only the relations named in Include loaded. The schedule listing uses the base repository's
 * stored-procedure helper and its shared ListaParametros field instead of a context.
 */
using SydeRo;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.Sports;
using QualeMex.Sports;
using ZenraVel.Funcoes;

namespace BelreVik.Sports
{
    public class QuadraRepositorio : Base.BaseRepositorio<Quadra>
    {
        public List<Quadra> SelectQuadra(int IdEmpresa, string CampoBusca, int IdCliente)
        {
            using (var context = new Context())
            {
                // The company filter and the sort (active courts first, then by name) run in the
                // database. The client and name filters below run in memory over all of the
                // company's courts.
                var lista1 = context.Quadras.Include("TipoQuadra").Include("Cliente").Where(w => w.IdEmpresa == IdEmpresa).OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList();

                // A client id of zero means no client filter.
                if (IdCliente != 0)
                    lista1 = lista1.Where(w => w.IdCliente == IdCliente).ToList();

                // Both sides go through RemoveAcento before an ordinal, case-sensitive Contains,
                // so accents are ignored but letter case is not.
                return lista1.AsEnumerable().Where(b => b.Nome.RemoveAcento().Contains(CampoBusca.RemoveAcento())).ToList();
            }
        }

        public List<Quadra> SelectQuadraPorEmpresa(int IdEmpresa)
        {
            using (var context = new Context())
            {
                return context.Quadras.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo).OrderBy(o => o.Nome).ToList();
            }
        }

        public List<Quadra> SelectQuadraPorClienteEmpresa(int IdEmpresa, int[] IdCliente)
        {
            using (var context = new Context())
            {
                return context.Quadras.Include("TipoQuadra").Where(w => w.IdEmpresa == IdEmpresa && IdCliente.Contains(w.IdCliente)).OrderBy(o => o.Nome).ToList();
            }
        }

        public List<Quadra> SelectQuadraPorTurmaEmpresa(int IdEmpresa, int IdTurma)
        {
            using (var context = new Context())
            {
                // Materialized first so the second query can match these ids with Contains; an
                // unknown class yields an empty list and so no courts.
                var listaQuadra = context.Turmas.Where(w => w.Id == IdTurma).Select(s => s.IdQuadra).ToList();

                return context.Quadras.Include("TipoQuadra").Where(w => w.IdEmpresa == IdEmpresa && listaQuadra.Contains(w.Id) && w.Ativo).OrderBy(o => o.Nome).ToList();
            }
        }

        public Quadra SelectQuadraPorId(int Id)
        {
            using (var context = new Context())
            {
                // Returns null when no court has this id.
                return context.Quadras.Include("TipoQuadra").Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public List<QuadraImagem> SelectQuadraImagemPorIdQuadra(int Id)
        {
            using (var context = new Context())
            {
                return context.QuadraImagem.Where(w => w.IdQuadra == Id && w.Ativo).ToList();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var context = new Context())
            {
                var objeto = context.Quadras.Where(f => f.Id == Id).FirstOrDefault();
                // Flips the active flag and stamps the update time, then saves both in one
                // SaveChanges call.
                objeto.Ativo = !objeto.Ativo;
                objeto.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        public QuadraCargaHoraria SelectQuadraCargaHorariaPorId(int Id)
        {
            using (var context = new Context())
            {
                return context.QuadraCargaHoraria.Where(f => f.Id == Id).FirstOrDefault();
            }
        }

        public List<QuadraCargaHorariaDTO> SelectQuadraCargaHorariaPorQuadra(int IdQuadra)
        {
            // Replaced on every call so parameters from an earlier call on this repository are not
            // sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdQuadra", IdQuadra));

            return ExecuteDataTable("SelectQuadraCargaHorariaPorQuadra", ListaParametros).ToList<QuadraCargaHorariaDTO>();
        }
    }
}
