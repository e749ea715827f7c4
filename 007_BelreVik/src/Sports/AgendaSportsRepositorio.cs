/*
 * Manages sports schedules: it loads one by Id, changes its active flag, checks whether a proposed
 * slot already exists and lists schedule entries for a student app. Reads go through stored
 * procedures on the base class, and the flag change goes through a short-lived entity context.
 * SelectExisteAgendaSports builds a local parameter list instead of the shared ListaParametros.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class AgendaSportsRepositorio : BaseRepositorio<AgendaSports>
    {       
        public AgendaSportsDTO SelectAgendaSportsPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Null when the procedure returns no row for this Id.
            return Geral.ToList<AgendaSportsDTO>(base.ExecuteDataTable("SelectAgendaSportsPorId", ListaParametros)).FirstOrDefault();
        }

        /// <summary>
        /// Sets Ativo to the given value (toggles it when none is given) and stamps DataAtualizacao
        /// on the schedule; a missing Id throws on the null entity.
        /// </summary>
        public void AtivarDesativar(int Id, bool? ativo = null)
        {
            using (var data = new Context())
            {
                var entidade = data.AgendaSports.FirstOrDefault(f => f.Id == Id);
                // With ativo = true on a schedule that is already active, Ativo stays true but
                // DataAtualizacao still moves to now.
                entidade.Ativo = ativo ?? !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                data.SaveChanges();
            }
        }


        /// <summary>
        /// The dates arrive as text and Convert.ToDateTime parses them under the current culture;
        /// text that is not a date throws FormatException before any query runs.
        /// </summary>
        public bool SelectExisteAgendaSports(string DataInicio, string DataTermino, int IdTipoAgenda, int IdCliente, int IdEmpresa, int IdUsuario, int? IdQuadra)
        {
            var parametros = new List<SqlParameter>();
            parametros.Add(new SqlParameter("@DataInicio", Convert.ToDateTime(DataInicio)));
            parametros.Add(new SqlParameter("@DataTermino", Convert.ToDateTime(DataTermino)));
            parametros.Add(new SqlParameter("@IdTipoAgenda", IdTipoAgenda));
            parametros.Add(new SqlParameter("@IdCliente", IdCliente));
            parametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            parametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null IdQuadra gives the parameter a null Value, which ADO.NET treats as not
            // supplied rather than sending SQL NULL.
            parametros.Add(new SqlParameter("@IdQuadra", IdQuadra));
            // Convert.ToBoolean turns a bit or nonzero number into true; a null return from the
            // base call yields false.
            var existeHorario = Convert.ToBoolean(base.ExecuteScalar("SelectExisteAgendaSports", parametros));
            return existeHorario;
        }

        public List<AgendaAlunoSportsAppDTO>  SelectAgendaAlunoSportsApp(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<AgendaAlunoSportsAppDTO>(base.ExecuteDataTable("SelectAgendaAlunoSportsApp", ListaParametros));           
        }
    }
}
