/*
 * Reads and maintains user schedules (Agenda rows), their client links, and a cronograma variant
 * that SelectIdAgendaCronograma finds by functionality type 938. Most methods rebuild the
 * inherited ListaParametros and pass it with a command name to ExecuteDataTable or
 * ExecuteNonQuery. Their rows are either mapped to DTOs or returned as the raw table inside a
 * DataSet named "table". The remaining methods query SydeRo.Context directly, chaining
 * FirstOrDefault lookups across agenda-client link, agenda and user-client rows. Week duplication,
 * removal and copying happen entirely inside the called commands, which return nothing to the
 * caller.
 */
using QualeMex.Global;
using QualeMex.Integracao.GoogleAgenda;
using QualeMex.ServicosFacilities;
using WellaNix.Global;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Global
{
    public class AgendaRepositorio : BaseRepositorio<Agenda>
    {
        /// <summary>
        /// Follows an agenda-client link to its agenda and returns that agenda's IdUsuario. Neither
        /// FirstOrDefault result is null-checked, so an unknown link id, or a link whose agenda is
        /// missing, throws NullReferenceException instead of returning 0.
        /// </summary>
        public int SelectUsuarioPorUsuarioClienteAgenda(int IdUsuarioClienteAgenda)
        {
            using (var contexto = new SydeRo.Context())
            {
                var agenda = contexto.UsuarioClienteAgendas.Where(w => w.Id == IdUsuarioClienteAgenda).FirstOrDefault();
                return contexto.Agendas.Where(w => w.Id == agenda.IdAgenda).FirstOrDefault().IdUsuario;
            }
        }

        /// <summary>
        /// Data is sent as the caller's string without parsing, so its format must be the one the
        /// SelectAgenda command expects.
        /// </summary>
        public List<AgendaDTO> SelectAgenda(int IdUsuario, string Data)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Data", Data));
            return ExecuteDataTable("SelectAgenda", ListaParametros).ToList<AgendaDTO>();
        }

        public List<AgendaDTO> SelectDiasAgendaUsuario(int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            return ExecuteDataTable("SelectDiasAgendaUsuario", ListaParametros).ToList<AgendaDTO>();
        }

        /// <summary>
        /// Uses the same user filter as SelectAgenda, but the reference date is a DateTime and the
        /// rows map to calendar DTOs.
        /// </summary>
        public List<AgendaCalendarioDTO> SelectAgendaCalendario(int IdUsuario, DateTime Data)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Data", Data));
            return ExecuteDataTable("SelectAgendaCalendario", ListaParametros).ToList<AgendaCalendarioDTO>();
        }

        public List<DiasMesDTO> SelectDiaMesAgenda(DateTime Data, int valorRadio)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataBase", Data));
            // This empty table is always replaced by one of the two branches; it only gives the
            // variable a value before the if.
            System.Data.DataTable table = new System.Data.DataTable();

            if (valorRadio == 1) // radio only week
            {
                table = ExecuteDataTable("SelectDiasSemanas", ListaParametros);
            }
            else
            {
                table = ExecuteDataTable("SelectDiasMes", ListaParametros);
            }
            return table.ToList<DiasMesDTO>();
        }

        /// <summary>
        /// Takes no input, but still resets ListaParametros so that parameters left from a previous
        /// call are not sent with SelectSemanas.
        /// </summary>
        public List<DiasSemanaDTO> SelectDiaSemanaRoteiro()
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            return ExecuteDataTable("SelectSemanas", ListaParametros).ToList<DiasSemanaDTO>();
        }

        public List<AgendaCarteiraClienteDTO> SelectAgendaCarteiraCliente(int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            return ExecuteDataTable("SelectAgendaCarteiraCliente", ListaParametros).ToList<AgendaCarteiraClienteDTO>();
        }

        /// <summary>
        /// Returns the data for one agenda-client link, or null when the command yields no row.
        /// </summary>
        public GoogleAgendaDTO SelectAgendaIntegracaoGoogle(int IdUsuarioClienteAgenda)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioClienteAgenda", IdUsuarioClienteAgenda));
            return ExecuteDataTable("SelectAgendaIntegracaoGoogle", ListaParametros).ToList<GoogleAgendaDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Finds the user's active agenda of functionality type 902 for the date, or null. The
        /// comparison is exact DateTime equality, so a DataReferencia with a time of day such as
        /// 14:30 matches only rows stored with that same time. The context is disposed on return,
        /// so the entity comes back detached.
        /// </summary>
        public Agenda SelectIdAgenda(int idUsuario, DateTime DataReferencia)
        {
            using (var contexto = new SydeRo.Context())
            {
                return contexto.Agendas.FirstOrDefault(f => f.IdUsuario == idUsuario && f.DataReferencia == DataReferencia && f.IdTipoFuncionalidade == 902 && f.Ativo == true);
            }
        }

        /// <summary>
        /// Runs the same query on a context supplied by the caller, so the result stays tracked
        /// there and can be changed and saved in the caller's unit of work. This overload never
        /// disposes the context.
        /// </summary>
        public Agenda SelectIdAgenda(SydeRo.Context contexto, int idUsuario, DateTime DataReferencia)
        {
            return contexto.Agendas.FirstOrDefault(f => f.IdUsuario == idUsuario && f.DataReferencia == DataReferencia && f.IdTipoFuncionalidade == 902 && f.Ativo == true);
        }

        /// <summary>
        /// Like the context overload of SelectIdAgenda, but selects functionality type 938 instead
        /// of 902.
        /// </summary>
        public Agenda SelectIdAgendaCronograma(SydeRo.Context contexto, int idUsuario, DateTime DataReferencia)
        {
            return contexto.Agendas.FirstOrDefault(f => f.IdUsuario == idUsuario && f.DataReferencia == DataReferencia && f.IdTipoFuncionalidade == 938 && f.Ativo == true);
        }

        /// <summary>
        /// The DuplicaAgendaSemana command does all of the duplication; the method returns nothing
        /// and gives the caller no row count.
        /// </summary>
        public void DuplicaAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            ExecuteNonQuery("DuplicaAgendaSemana", ListaParametros);
        }

        public void RemoveAgendaSemana(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            ExecuteNonQuery("RemoveAgendaSemana", ListaParametros);
        }

        /// <summary>
        /// Counterpart of DuplicaAgendaSemana that calls DuplicaAgendaSemanaCronograma with the
        /// same three parameters.
        /// </summary>
        public void DuplicaAgendaSemanaCronograma(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            ExecuteNonQuery("DuplicaAgendaSemanaCronograma", ListaParametros);
        }

        public void CopiarAgendaSemanaCronograma(int IdUsuario, int[] IdUsuariosCopia, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            // Unlike the optional id filters elsewhere, a null array here is sent as DBNull.Value,
            // an explicit SQL NULL. The converted list of target users goes in under the singular
            // name @IdUsuarioCopia.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioCopia", (IdUsuariosCopia == null ? (object)DBNull.Value : (object)Geral.ConvertIntArrayToString(IdUsuariosCopia))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            ExecuteNonQuery("CopiarAgendaSemanaCronograma", ListaParametros);
        }

        public List<AgendaCronogramaDTO> SelectAgendaCronograma(int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            return ExecuteDataTable("SelectAgendaCronograma", ListaParametros).ToList<AgendaCronogramaDTO>();
        }

        /// <summary>
        /// Returns the route timetable for the company, user and date as a raw table in a DataSet
        /// named "table".
        /// </summary>
        public System.Data.DataSet SelectAgendaRoteiroCronograma(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            var dt = ExecuteDataTable("SelectAgendaRoteiroCronograma", ListaParametros);
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Start and end times are passed as the caller's strings without parsing, and the
        /// command's raw result comes back in a DataSet named "table".
        /// </summary>
        public System.Data.DataSet SelectVerificaDuplicidadeAgendaCronograma(int IdUsuario, int IdFacilitiesCronogramaTarefas, DateTime DataReferencia, string HorarioInicio, string HorarioTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFacilitiesCronogramaTarefas", IdFacilitiesCronogramaTarefas));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@HorarioInicio", HorarioInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@HorarioTermino", HorarioTermino));
            var dt = ExecuteDataTable("SelectVerificaDuplicidadeAgendaCronograma", ListaParametros);
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        public System.Data.DataSet SelectVerificaAfastamentoCronograma(int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            var dt = ExecuteDataTable("SelectVerificaAfastamentoCronograma", ListaParametros);
            var ds = new System.Data.DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Resolves the agenda-client link id from user, client and date in three steps: the user's
        /// active agenda on that date, the user's active link to the client, then the active link
        /// joining the two. The agenda step does not filter by functionality type, so if the date
        /// has both a 902 and a 938 agenda, either may be picked. If any step finds nothing,
        /// NullReferenceException is thrown.
        /// </summary>
        public int SelectUsuarioCliente(int IdUsuario, int IdCliente, DateTime DataReferencia)
        {
            using (var contexto = new SydeRo.Context())
            {
                var agenda = contexto.Agendas.FirstOrDefault(f => f.IdUsuario == IdUsuario && f.DataReferencia == DataReferencia && f.Ativo == true);
                var usuarioCliente = contexto.UsuarioClientes.FirstOrDefault(f => f.IdUsuario == IdUsuario && f.IdCliente == IdCliente && f.Ativo == true);
                return contexto.UsuarioClienteAgendas.FirstOrDefault(f => f.IdAgenda == agenda.Id && f.IdUsuarioCliente == usuarioCliente.Id && f.Ativo == true).Id;
            }
        }

        /// <summary>
        /// Deactivates an agenda by setting Ativo to false and stamping DataAtualizacao, without
        /// deleting the row. The lookups above that require Ativo == true then stop finding it. An
        /// unknown id throws NullReferenceException before SaveChanges.
        /// </summary>
        public void DesativarAgenda(int IdAgenda)
        {
            using (var contexto = new SydeRo.Context())
            {
                var agenda = contexto.Agendas.Where(f => f.Id == IdAgenda).FirstOrDefault();
                agenda.Ativo = false;
                agenda.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

    }
}
