/*
 * Handles the links between a user-client record and an agenda through two access paths. Check
 * queries and the holiday bulk deactivation run named commands via the inherited ExecuteDataTable
 * and ListaParametros. Single-row reads and changes go through an entity context, either opened
 * and disposed here or passed in by the caller. Deactivation keeps the row and sets Ativo to
 * false, while the fixed-day removal deletes it.
 */
using BelreVik.Base;
using ZenraVel.Funcoes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SydeRo;
using WellaNix.Usuarios;
using QualeMex.Usuarios;


namespace BelreVik.Clientes
{
    public class UsuarioClienteAgendaRepositorio : BaseRepositorio<UsuarioClienteAgenda>
    {

        /// <summary>
        /// Wraps the single result table in a DataSet named "table" so callers get the same shape
        /// as the other DataSet-returning queries.
        /// </summary>
        public DataSet SelectVerificaDuplicidadeAgenda(int IdUsuario, int IdCliente, DateTime DataReferencia) {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));

            DataTable dt = ExecuteDataTable("SelectVerificaDuplicidadeAgenda", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        public DataSet SelectVerificaAfastamento(int IdUsuario, int IdCliente, DateTime DataReferencia) {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));

            DataTable dt = ExecuteDataTable("SelectVerificaAfastamento", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        /// <summary>
        /// Soft delete: the row stays but is marked inactive with a new update time. The id must
        /// exist, since a missing row leaves the entity null and the property assignment throws.
        /// </summary>
        public void DesativarUsuarioClienteAgenda(int idUsuarioClienteAgenda) 
        {
            using (Context _ctx = new Context())
            { 
                UsuarioClienteAgenda UsuarioClienteAgendaEntidade = _ctx.UsuarioClienteAgendas.Where(f => f.Id == idUsuarioClienteAgenda).FirstOrDefault();
                UsuarioClienteAgendaEntidade.Ativo = false;
                UsuarioClienteAgendaEntidade.DataAtualizacao = DateTime.Now;
                _ctx.SaveChanges();
            }               
        }

        /// <summary>
        /// Hard delete: marking the entry Deleted removes the row on SaveChanges. The id must
        /// exist, as a null entity cannot be attached.
        /// </summary>
        public void ExcluirUsuarioClienteAgendaFixoDia(int idUsuarioClienteAgenda)
        {
            using (Context _ctx = new Context())
            {
                UsuarioClienteAgenda UsuarioClienteAgendaEntidade = _ctx.UsuarioClienteAgendas.Where(f => f.Id == idUsuarioClienteAgenda).FirstOrDefault();

                _ctx.Entry(UsuarioClienteAgendaEntidade).State = System.Data.Entity.EntityState.Deleted;
                _ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Opens and disposes its own context, so the returned entity is no longer tracked by a
        /// live context. Only active rows match, and with several matches the first is taken.
        /// </summary>
        public UsuarioClienteAgenda SelectIdUsuarioClienteAgenda(int idUsuarioCliente, int idAgenda)
        {
            var UsuarioClienteAgendaEntidade = new UsuarioClienteAgenda();

            using (Context _ctx = new Context())
            {
                return (_ctx.UsuarioClienteAgendas.Where(f => f.IdUsuarioCliente == idUsuarioCliente && f.IdAgenda == idAgenda && f.Ativo == true).FirstOrDefault());
            }
        }

        /// <summary>
        /// Uses the caller's context, so the result stays tracked and changes to it are saved by
        /// that context's SaveChanges.
        /// </summary>
        public UsuarioClienteAgenda SelectIdUsuarioClienteAgenda(Context contexto ,int idUsuarioCliente, int idAgenda)
        {
            var UsuarioClienteAgendaEntidade = new UsuarioClienteAgenda();
            
            return (contexto.UsuarioClienteAgendas.Where(f => f.IdUsuarioCliente == idUsuarioCliente && f.IdAgenda == idAgenda && f.Ativo == true).FirstOrDefault());
        }

        /// <summary>
        /// Runs the command only for its side effect, and the returned table is discarded.
        /// </summary>
        public void DesativarAgendasUsuarioFerias(int IdUsuario, DateTime DataInicio, DateTime DataFim) {

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataFim", DataFim));

            ExecuteDataTable("DesativarAgendasUsuarioFerias", ListaParametros);
        }
    }
}
