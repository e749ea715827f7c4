/*
 * Reads and maintains contact records: one contact by id, filtered and extraction listings
 * returned as DataSets, the cargo type list, and an active flag toggle. Reads go through
 * ExecuteDataTable with a fresh parameter list per call, while the toggle opens its own Context
 * and saves at once.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class ContatoISRepositorio : BaseRepositorio<ContatoIS>
    {
        public ContatoISDTO SelectContatoISPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // FirstOrDefault yields null when no row matches the id, so callers must check the
            // result.
            return ExecuteDataTable("SelectContatoISPorId", ListaParametros).ToList<ContatoISDTO>().FirstOrDefault();
        }

        public DataSet SelectContatoIS(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            var dt = ExecuteDataTable("SelectContatoIS", ListaParametros);

            // The single result table is wrapped in a DataSet named "table", so consumers find
            // exactly one table, at index 0.
            var ds = new DataSet("table");
            ds.Tables.Add(dt);

            return ds;
        }

        public DataSet SelectContatoISExtrair(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            // Takes the same four filters as SelectContatoIS but runs SelectContatoISExtrair,
            // wrapping its table the same way.
            var dt = ExecuteDataTable("SelectContatoISExtrair", ListaParametros);

            var ds = new DataSet("table");
            ds.Tables.Add(dt);

            return ds;
        }

        public void AtivarDesativar(int Id)
        {
            using (var contexto = new Context())
            {
                var EntContatoIS = contexto.ContatoIS.FirstOrDefault(f => f.Id == Id);

                // The flag is flipped rather than set, so calling twice restores the original
                // state; the update time is stamped alongside.
                EntContatoIS.Ativo = !EntContatoIS.Ativo;
                EntContatoIS.DataAtualizacao = DateTime.Now;

                contexto.SaveChanges();
            }
        }

        public List<TipoCargoISDTO> SelectTipoCargoIS(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ExecuteDataTable("SelectTipoCargoIS", ListaParametros).ToList<TipoCargoISDTO>();
        }
    }
}
