/*
 * Reads team-panel data from SQL Server stored procedures through the inherited ExecuteDataTable.
 * Every method first replaces the inherited ListaParametros list, fills it with named SqlParameter
 * values, runs one procedure and then shapes the single DataTable it gets back. Results come back
 * in one of three forms: a typed list built with ToList<T>, a DataSet wrapping the raw table, or a
 * list of users that each carry status, result and absence sublists plus a display color. Before
 * they are sent, hierarchy filters given as int arrays are each flattened to one string by
 * Geral.ConvertIntArrayToString.
 */
using QualeMex.Base;
using QualeMex.PainelEquipe;
using QualeMex.PainelEfetividade;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.PainelEquipe
{
    /// <summary>
    /// The class declares no fields of its own, so the only state that calls share is the inherited
    /// ListaParametros. Each method reassigns that list before filling it, so parameters from an
    /// earlier call never reach the next procedure.
    /// </summary>
    public class PainelEquipeRepositorio : BaseRepositorio<Usuario>
    {

        /// <summary>
        /// Loads the main panel rows for one date and maps them to PainelEquipeDTO. idUsuario and
        /// idEmpresa are always sent. The five array filters (IdDiretoria, IdRegional, IdFilial,
        /// IdUsuarioRel, IdCargo) narrow the result level by level.
        /// </summary>
        public List<PainelEquipeDTO> SelectPainelEquipe(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            // This is a fresh list for every call. Without this reset, the shared field could
            // still hold the parameters of a previous call, and those would be sent together with
            // the new ones.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // The null test keeps a null array from ever reaching ConvertIntArrayToString. Both
            // branches are typed string, so the parameter value is either the flattened text or
            // null, and the procedure gets no list for this level.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // Data is sent as a DateTime value here. The three methods further down that return
            // PainelEquipeAppDTO pass their date as caller-supplied text instead.
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // The procedure name and every @-name above must match the database definition
            // exactly. A parameter renamed on only one side makes the call fail.
            return ExecuteDataTable("SelectPainelEquipePrincipal", ListaParametros).ToList<PainelEquipeDTO>();
        }

        /// <summary>
        /// Paged form of SelectPainelEquipe: the same seven filter values plus RegistroInicio and
        /// RegistroFim. Neither bound is checked here, so a reversed or negative range goes to
        /// SelectPainelEquipePrincipalDemanda as is. That procedure decides what the window means
        /// and whether its ends are inclusive.
        /// </summary>
        public List<PainelEquipeDTO> SelectPainelEquipeDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            // These are the paging names this method shares with
            // SelectPainelEquipeCronogramaPrincipalDemanda and the app paging method.
            // SelectPainelEquipeUsuarioDemanda uses different names.
            ListaParametros.Add(new SqlParameter("@RegistroInicio", RegistroInicio));
            ListaParametros.Add(new SqlParameter("@RegistroFim", RegistroFim));

            return ExecuteDataTable("SelectPainelEquipePrincipalDemanda", ListaParametros).ToList<PainelEquipeDTO>();
        }

        /// <summary>
        /// Takes exactly the inputs of SelectPainelEquipe and SelectPainelEquipeDemanda, so one set
        /// of filter values can drive all three. The rows are mapped to PainelEquipeTotaisDTO
        /// rather than to the row type.
        /// </summary>
        public List<PainelEquipeTotaisDTO> SelectPainelEquipeTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            // Same reset as in the other methods. The totals procedure gets only the eight values
            // added below, never leftovers from the paged call.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // Only the procedure name and the target DTO separate this from SelectPainelEquipe. A
            // column the procedure returns has to match a PainelEquipeTotaisDTO member for ToList
            // to use it.
            return ExecuteDataTable("SelectPainelEquipePrincipalTotais", ListaParametros).ToList<PainelEquipeTotaisDTO>();
        }

        /// <summary>
        /// First of nine drill-down queries with one signature: IdTipoCargo is added as a single
        /// int, and the raw table comes back wrapped in a DataSet instead of being mapped to a DTO.
        /// The others are Afastados, EmRota, CheckInPendente, CheckInRealizado, the four Visitas
        /// methods and ForaRota.
        /// </summary>
        public DataSet SelectPainelEquipeUsuarios(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // IdTipoCargo is a value-typed int, so unlike the array filters it can never be null.
            // Because it is boxed through the object constructor, a value of 0 is sent as the
            // number 0.
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // No mapping step runs, so the caller sees the column names and types exactly as the
            // procedure produces them.
            DataTable dt = ExecuteDataTable("SelectPainelEquipeUsuarios", ListaParametros);

            // Wraps the table in a new DataSet whose DataSetName is "table". The table keeps its
            // own TableName, and callers find it at Tables[0]. Adding a DataTable that already
            // belongs to another DataSet throws ArgumentException, so this step needs
            // ExecuteDataTable to return a table that is not owned elsewhere.
            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// Same inputs and wrapping as SelectPainelEquipeUsuarios; only the procedure differs.
        /// Because the signatures match, a caller can move between these drill-downs by changing
        /// only the method name.
        /// </summary>
        public DataSet SelectPainelEquipeUsuariosAfastados(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // IdTipoCargo is sent in third position in every drill-down. Because binding is by
            // @-name, the position in the list does not affect which procedure parameter receives
            // it.
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // SelectPainelEquipeUsuariosAfastados alone decides which users count for this view.
            // No filtering happens on the .NET side.
            DataTable dt = ExecuteDataTable("SelectPainelEquipeUsuariosAfastados", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }
        /// <summary>
        /// The EmRota drill-down: same nine inputs, same single-table DataSet. Only
        /// SelectPainelEquipeUsuariosEmRota sets its contents.
        /// </summary>
        public DataSet SelectPainelEquipeUsuariosEmRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // The returned table is handed on unchanged, so an empty result gives a DataSet
            // holding one table with no rows, not an empty DataSet.
            DataTable dt = ExecuteDataTable("SelectPainelEquipeUsuariosEmRota", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// The Pendente and Realizado check-in drill-downs (this one and the next) send identical
        /// parameters. Which procedure runs is the only thing that separates pending from completed
        /// check-ins.
        /// </summary>
        public DataSet SelectPainelEquipeCheckInPendente(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // Each call builds and wraps its own table, so a DataSet returned by an earlier call
            // is not affected by this one.
            DataTable dt = ExecuteDataTable("SelectPainelEquipeCheckInPendente", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };
        }

        /// <summary>
        /// The check-in counterpart that runs SelectPainelEquipeCheckInRealizado, with the same
        /// inputs and output shape as the method above.
        /// </summary>
        public DataSet SelectPainelEquipeCheckInRealizado(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dt = ExecuteDataTable("SelectPainelEquipeCheckInRealizado", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };
        }

        /// <summary>
        /// First of four visit drill-downs (Realizadas, Agendadas, Canceladas, Justificadas). All
        /// four take the same nine values and return one wrapped table each.
        /// </summary>
        public DataSet SelectPainelEquipeVisitasRealizadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // The date and filters reach the procedure exactly as they were given. Any day
            // boundary applied to Data is worked out in SQL, not here.
            DataTable dt = ExecuteDataTable("SelectPainelEquipeVisitasRealizadas", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// Runs SelectPainelEquipeVisitasAgendadas. Its inputs and DataSet shape are identical to
        /// the other three visit methods.
        /// </summary>
        public DataSet SelectPainelEquipeVisitasAgendadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dt = ExecuteDataTable("SelectPainelEquipeVisitasAgendadas", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// Runs SelectPainelEquipeVisitasCanceladas. Parameter order and names match the other
        /// drill-downs, so a change to one parameter list has to be made in all nine.
        /// </summary>
        public DataSet SelectPainelEquipeVisitasCanceladas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dt = ExecuteDataTable("SelectPainelEquipeVisitasCanceladas", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };
        }

        /// <summary>
        /// Runs SelectPainelEquipeVisitasJustificadas, with the same inputs and output as the other
        /// visit methods.
        /// </summary>
        public DataSet SelectPainelEquipeVisitasJustificadas(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dt = ExecuteDataTable("SelectPainelEquipeVisitasJustificadas", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };
        }

        /// <summary>
        /// Runs SelectPainelEquipeForaRota. Like every DataSet method here, it returns a new
        /// DataSet named "table" that holds the one result table.
        /// </summary>
        public DataSet SelectPainelEquipeForaRota(int IdUsuario, int IdEmpresa, int IdTipoCargo, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dt = ExecuteDataTable("SelectPainelEquipeForaRota", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// Takes the main panel filters, but unlike SelectPainelEquipeTotais it maps the rows to
        /// PainelEquipeDTO rather than to PainelEquipeTotaisDTO. The columns of
        /// SelectPainelEquipeTotaisSelsara are therefore matched against the main row type.
        /// </summary>
        public List<PainelEquipeDTO> SelectPainelEquipeTotaisSelsara(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            return ExecuteDataTable("SelectPainelEquipeTotaisSelsara", ListaParametros).ToList<PainelEquipeDTO>();
        }


        public List<PainelEquipeUsuariosDemandaDTO> SelectPainelEquipeUsuarioDemanda(int idUsuario, int idEmpresa, DateTime Data, int RowsInicio, int RowsFinal)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            ListaParametros.Add(new SqlParameter("@RowsInicio", RowsInicio));
            ListaParametros.Add(new SqlParameter("@RowsFinal", RowsFinal));

            return ExecuteDataTable("SelectPainelEquipeUsuariosDemanda", ListaParametros).ToList<PainelEquipeUsuariosDemandaDTO>();
        }

        /// <summary>
        /// Detail rows for one user and date, each given an address. Data arrives as text and is
        /// parsed by Convert.ToDateTime under the current culture, so the same text can yield
        /// different days under day-first and month-first settings. A null string becomes
        /// DateTime.MinValue. Text that does not parse throws FormatException before any database
        /// call is made.
        /// </summary>
        public List<PainelEquipeDTO> SelectPainelEquipeDetalhe(int idUsuario, int idEmpresa, string Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@Data", Convert.ToDateTime(Data)));

            // This runs the procedure SelectPainelEquipe, not the SelectPainelEquipePrincipal
            // behind the method of the same name above.
            var lista = ExecuteDataTable("SelectPainelEquipe", ListaParametros).ToList<PainelEquipeDTO>();

            // Geral.GetAdressByLatLong is called once per row, one row after another, so the time
            // this method takes grows with the row count. Each result replaces whatever Endereco
            // the mapping had set.
            foreach (var usuario in lista)
            {
                usuario.Endereco = Geral.GetAdressByLatLong(usuario.Latitude, usuario.Longitude);
            }


            return lista;
        }

        /// <summary>
        /// Turns a flat result, one row per detail item, into one object per user carrying three
        /// detail lists and a color. Note the argument order: idEmpresa comes before idUsuario here
        /// and in the two methods after it, the reverse of the rest of the class. The @-names still
        /// send each value to the right parameter.
        /// </summary>
        public List<PainelEquipeAppDTO> SelectPainelEquipeApp(int idEmpresa, int idUsuario, string Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // Data is passed on as the caller's string without being parsed. Any conversion to a
            // date happens inside SelectPainelEquipePrincipalApp, not under the .NET culture as in
            // SelectPainelEquipeDetalhe.
            ListaParametros.Add(new SqlParameter("@Data", Data));

            // Each RetornoPainelEquipeAppDTO row repeats the user's identity fields next to one
            // detail item (Tipo, NomeTipo, Valor, Ordem, IdTipo). The steps below pull those two
            // parts apart.
            var lista = ExecuteDataTable("SelectPainelEquipePrincipalApp", ListaParametros).ToList<RetornoPainelEquipeAppDTO>();

            var listaUsuarios = new List<PainelEquipeAppDTO>();

            // One PainelEquipeAppDTO is projected for every row, then the rows are grouped by
            // IdUsuario and the first of each group is kept, so the identity fields come from each
            // user's first row. GroupBy keeps groups in order of first appearance: rows for users
            // 7, 7, 9, 7 give two objects, 7 then 9.
            listaUsuarios = (from s in lista
                             select new PainelEquipeAppDTO
                             {
                                 IdUsuario = s.IdUsuario,
                                 Usuario = s.Usuario,
                                 Cargo = s.Cargo,
                                 Filial = s.Filial,
                                 Imagem = s.Imagem,
                                 Data = s.Data,
                                 Celular = s.Celular,
                             }).GroupBy(g => g.IdUsuario).Select(g => g.First()).ToList();

            // For each user the whole flat list is scanned three times, once per Tipo, so the work
            // is about users times rows. With 50 users of 10 rows each, that is 3 × 50 × 500 =
            // 75,000 comparisons.
            foreach (var usuario in listaUsuarios)
            {
                // Status entries are the rows whose Tipo is exactly "Status", compared
                // case-sensitively. Entries with the same NomeTipo collapse to the first one, so
                // if two "Primeiro Check-In" rows arrive, only the earlier Valor is used below.
                // Ordem is copied but not used for sorting, so the list follows row order.
                usuario.ListaStatus = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Status")
                                       select new PainelEquipeAppDetalheDTO
                                       {
                                           IdUsuario = s.IdUsuario,
                                           Tipo = s.Tipo,
                                           NomeTipo = s.NomeTipo,
                                           Valor = s.Valor,
                                           Ordem = s.Ordem,
                                           IdTipo = s.IdTipo
                                       }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                // Result entries are filtered and de-duplicated the same way, with Tipo
                // "Resultado". The color logic below does not read them; they are only carried to
                // the caller.
                usuario.ListaResultado = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Resultado")
                                          select new PainelEquipeAppDetalheDTO
                                          {
                                              IdUsuario = s.IdUsuario,
                                              Tipo = s.Tipo,
                                              NomeTipo = s.NomeTipo,
                                              Valor = s.Valor,
                                              Ordem = s.Ordem,
                                              IdTipo = s.IdTipo
                                          }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                // Absence entries have Tipo "Afastamento" and are also de-duplicated by NomeTipo.
                // If one of them is named "Rodizio", it changes the color a user gets when they
                // have no check-in.
                usuario.ListaAfastamento = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Afastamento")
                                            select new PainelEquipeAppDetalheDTO
                                            {
                                                IdUsuario = s.IdUsuario,
                                                Tipo = s.Tipo,
                                                NomeTipo = s.NomeTipo,
                                                Valor = s.Valor,
                                                Ordem = s.Ordem,
                                                IdTipo = s.IdTipo
                                            }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                // Every item in ListaAfastamento was built from a row with Tipo "Afastamento", so
                // this condition is true whenever the user has at least one absence entry.
                if (usuario.ListaAfastamento.Where(w => w.Tipo == "Afastamento").Count() > 0)
                {
                    usuario.Cor = "#999999";
                }

                // Finds the status entry named "Primeiro Check-In" and treats the exact text
                // "--:--" as no check-in yet. The procedure must return that entry for every user:
                // if it is missing, FirstOrDefault returns null, reading Valor throws
                // NullReferenceException, and the whole call fails.
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor == "--:--")
                {
                    // With no check-in, a "Rodizio" absence entry gives gray #999999. Any other
                    // case, including absence entries under other names, gives #1d2124.
                    if (usuario.ListaAfastamento.Where(w => w.NomeTipo == "Rodizio").Count() > 0)
                    {
                        usuario.Cor = "#999999";
                    }
                    else
                    {
                        usuario.Cor = "#1d2124";
                    }
                }

                // This test is the complement of the one above, so exactly one of the two branches
                // runs for each user. Any Valor other than "--:--", including null, counts as
                // checked in; for example, "08:15" gives green #93BE52 and Ativo true. Ativo is
                // written through a BaseDTO cast and is only ever set to true, so users without a
                // check-in keep their starting value.
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor != "--:--")
                {
                    usuario.Cor = "#93BE52";
                    ((BaseDTO)usuario).Ativo = true;
                }

            }

            // Users are returned in the order their first row arrived from the procedure. Each one
            // holds its three lists and final Cor.
            return listaUsuarios;
        }

        /// <summary>
        /// Paged and filtered counterpart of SelectPainelEquipeApp, with the same grouping and
        /// coloring below. RegistroInicio and RegistroFim bound the window, IdFilial is a single
        /// int rather than an array, and FlagCheckin is an int passed on unchanged.
        /// </summary>
        public List<PainelEquipeAppDTO> SelectPainelEquipePrincipalAppDemanda(int idEmpresa, int idUsuario, string Data, int RegistroInicio, int RegistroFim, int IdFilial, int FlagCheckin)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // As in SelectPainelEquipeApp, the date goes to the procedure as text, so callers have
            // to use the format the database expects.
            ListaParametros.Add(new SqlParameter("@Data", Data));
            ListaParametros.Add(new SqlParameter("@RegistroInicio", RegistroInicio));
            ListaParametros.Add(new SqlParameter("@RegistroFim", RegistroFim));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial));
            ListaParametros.Add(new SqlParameter("@FlagCheckin", FlagCheckin));

            // The procedure called is SelectPainelEquipePrincipalAppDemandaNovo. Its rows must
            // have the RetornoPainelEquipeAppDTO shape for the grouping below to work.
            var lista = ExecuteDataTable("SelectPainelEquipePrincipalAppDemandaNovo", ListaParametros).ToList<RetornoPainelEquipeAppDTO>();

            var listaUsuarios = new List<PainelEquipeAppDTO>();

            // Only the first row of each IdUsuario supplies Usuario, Cargo, Filial, Imagem, Data
            // and Celular. Differing values in that user's later rows are dropped.
            listaUsuarios = (from s in lista
                             select new PainelEquipeAppDTO
                             {
                                 IdUsuario = s.IdUsuario,
                                 Usuario = s.Usuario,
                                 Cargo = s.Cargo,
                                 Filial = s.Filial,
                                 Imagem = s.Imagem,
                                 Data = s.Data,
                                 Celular = s.Celular,
                             }).GroupBy(g => g.IdUsuario).Select(g => g.First()).ToList();

            foreach (var usuario in listaUsuarios)
            {
                // Status entries are de-duplicated by NomeTipo, keeping the first; the check-in
                // test below depends on this list.
                usuario.ListaStatus = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Status")
                                       select new PainelEquipeAppDetalheDTO
                                       {
                                           IdUsuario = s.IdUsuario,
                                           Tipo = s.Tipo,
                                           NomeTipo = s.NomeTipo,
                                           Valor = s.Valor,
                                           Ordem = s.Ordem,
                                           IdTipo = s.IdTipo
                                       }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                usuario.ListaResultado = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Resultado")
                                          select new PainelEquipeAppDetalheDTO
                                          {
                                              IdUsuario = s.IdUsuario,
                                              Tipo = s.Tipo,
                                              NomeTipo = s.NomeTipo,
                                              Valor = s.Valor,
                                              Ordem = s.Ordem,
                                              IdTipo = s.IdTipo
                                          }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                // Absence entries for this user are collected first, because the Rodizio check
                // below reads them.
                usuario.ListaAfastamento = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Afastamento")
                                            select new PainelEquipeAppDetalheDTO
                                            {
                                                IdUsuario = s.IdUsuario,
                                                Tipo = s.Tipo,
                                                NomeTipo = s.NomeTipo,
                                                Valor = s.Valor,
                                                Ordem = s.Ordem,
                                                IdTipo = s.IdTipo
                                            }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                if (usuario.ListaAfastamento.Where(w => w.Tipo == "Afastamento").Count() > 0)
                {
                    usuario.Cor = "#999999";
                }

                // The same rule on missing entries applies: every user in the returned page needs
                // a "Primeiro Check-In" status row, or this line throws.
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor == "--:--")
                {
                    if (usuario.ListaAfastamento.Where(w => w.NomeTipo == "Rodizio").Count() > 0)
                    {
                        usuario.Cor = "#999999";
                    }
                    else
                    {
                        usuario.Cor = "#1d2124";
                    }
                }

                // A checked-in user ends green with Ativo true whatever the absence list holds,
                // because this is the last color assignment.
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor != "--:--")
                {
                    usuario.Cor = "#93BE52";
                    ((BaseDTO)usuario).Ativo = true;
                }

            }

            // The page comes back as grouped users, so its length can be smaller than the number
            // of rows the procedure returned.
            return listaUsuarios;
        }

        /// <summary>
        /// Search variant with no paging. CampoBusca is sent as a parameter value, not built into
        /// command text, and SelectPainelEquipePrincipalAppDemandaBusca decides how it matches. A
        /// null CampoBusca becomes a parameter whose value is null.
        /// </summary>
        public List<PainelEquipeAppDTO> SelectPainelEquipePrincipalAppDemandaBusca(int idEmpresa, int idUsuario, string Data, string CampoBusca, int IdFilial)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial));

            // The rows feed the same per-user shaping as the two app methods above, so this
            // procedure must produce the same columns.
            var lista = ExecuteDataTable("SelectPainelEquipePrincipalAppDemandaBusca", ListaParametros).ToList<RetornoPainelEquipeAppDTO>();

            var listaUsuarios = new List<PainelEquipeAppDTO>();

            listaUsuarios = (from s in lista
                             select new PainelEquipeAppDTO
                             {
                                 IdUsuario = s.IdUsuario,
                                 Usuario = s.Usuario,
                                 Cargo = s.Cargo,
                                 Filial = s.Filial,
                                 Imagem = s.Imagem,
                                 Data = s.Data,
                                 Celular = s.Celular,
                             }).GroupBy(g => g.IdUsuario).Select(g => g.First()).ToList();

            foreach (var usuario in listaUsuarios)
            {
                // The Tipo strings "Status", "Resultado" and "Afastamento" must match the
                // procedure output exactly. A different casing leaves the list empty.
                usuario.ListaStatus = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Status")
                                       select new PainelEquipeAppDetalheDTO
                                       {
                                           IdUsuario = s.IdUsuario,
                                           Tipo = s.Tipo,
                                           NomeTipo = s.NomeTipo,
                                           Valor = s.Valor,
                                           Ordem = s.Ordem,
                                           IdTipo = s.IdTipo
                                       }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                usuario.ListaResultado = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Resultado")
                                          select new PainelEquipeAppDetalheDTO
                                          {
                                              IdUsuario = s.IdUsuario,
                                              Tipo = s.Tipo,
                                              NomeTipo = s.NomeTipo,
                                              Valor = s.Valor,
                                              Ordem = s.Ordem,
                                              IdTipo = s.IdTipo
                                          }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                usuario.ListaAfastamento = (from s in lista.Where(w => w.IdUsuario == usuario.IdUsuario && w.Tipo == "Afastamento")
                                            select new PainelEquipeAppDetalheDTO
                                            {
                                                IdUsuario = s.IdUsuario,
                                                Tipo = s.Tipo,
                                                NomeTipo = s.NomeTipo,
                                                Valor = s.Valor,
                                                Ordem = s.Ordem,
                                                IdTipo = s.IdTipo
                                            }).GroupBy(g => g.NomeTipo).Select(g => g.First()).ToList();

                if (usuario.ListaAfastamento.Where(w => w.Tipo == "Afastamento").Count() > 0)
                {
                    usuario.Cor = "#999999";
                }

                // Here too, a user with no "Primeiro Check-In" status row makes this dereference
                // throw.
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor == "--:--")
                {
                    if (usuario.ListaAfastamento.Where(w => w.NomeTipo == "Rodizio").Count() > 0)
                    {
                        usuario.Cor = "#999999";
                    }
                    else
                    {
                        usuario.Cor = "#1d2124";
                    }
                }

                // Exactly one of this branch and the one above runs. This branch covers every
                // Valor other than "--:--".
                if (usuario.ListaStatus.Where(w => w.NomeTipo == "Primeiro Check-In").FirstOrDefault().Valor != "--:--")
                {
                    usuario.Cor = "#93BE52";
                    ((BaseDTO)usuario).Ativo = true;
                }

            }

            // Users from the search come back in first-row order, each with a final Cor.
            return listaUsuarios;
        }

        /// <summary>
        /// A date-range query over the same five array filters, with DataInicio and DataTermino in
        /// place of the single Data. The two dates are not compared, so a start later than the end
        /// goes to SelectPainelEfetividade unchanged.
        /// </summary>
        public DataSet SelectPainelEfetividade(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The raw table is returned without mapping, wrapped in the same single-table DataSet
            // as the drill-downs.
            DataTable dt = ExecuteDataTable("SelectPainelEfetividade", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }

        /// <summary>
        /// Timeline rows for one user between two dates, mapped to RetornoLinhaTempoUsuario. No
        /// hierarchy filters are sent, so only the user, the company and the range narrow the
        /// result.
        /// </summary>
        public List<RetornoLinhaTempoUsuario> SelectLinhaTempoUsuario(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectLinhaTempoUsuario", ListaParametros);



            // The table is mapped directly. An empty result gives whatever ToList returns for a
            // table with no rows.
            return dt.ToList<RetornoLinhaTempoUsuario>();
        }

        /// <summary>
        /// Pedido counterpart of SelectPainelEfetividade: identical inputs and DataSet wrapping,
        /// but the procedure is SelectPainelEfetividadePedido.
        /// </summary>
        public DataSet SelectPainelEfetividadePedido(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // As in every DataSet method, the procedure's columns reach the caller unchanged.
            DataTable dt = ExecuteDataTable("SelectPainelEfetividadePedido", ListaParametros);

            return new DataSet("table")
            {
                Tables =
                      {
                          dt
                      }
            };

        }
        /// <summary>
        /// Pedido counterpart of SelectLinhaTempoUsuario. Both map to RetornoLinhaTempoUsuario, so
        /// both procedures must produce columns that fit that type.
        /// </summary>
        public List<RetornoLinhaTempoUsuario> SelectLinhaTempoUsuarioPedido(int idUsuario, int idEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectLinhaTempoUsuarioPedido", ListaParametros);



            // The same mapping as the timeline method above, applied to
            // SelectLinhaTempoUsuarioPedido's rows.
            return dt.ToList<RetornoLinhaTempoUsuario>();
        }


        /// <summary>
        /// Totals for the Cronograma panel. It takes the same inputs as SelectPainelEquipeTotais
        /// and maps to the same PainelEquipeTotaisDTO, so only the procedure tells the two apart.
        /// </summary>
        public List<PainelEquipeTotaisDTO> SelectPainelEquipeCronogramaPrincipalTotais(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            return ExecuteDataTable("SelectPainelEquipeCronogramaPrincipalTotais", ListaParametros).ToList<PainelEquipeTotaisDTO>();
        }

        /// <summary>
        /// Paged Cronograma rows, mapped to PainelEquipeCronogramaDTO. Together with the totals
        /// method above, it takes the same filters as the SelectPainelEquipeDemanda and
        /// SelectPainelEquipeTotais pair, plus RegistroInicio and RegistroFim, which are passed
        /// unchecked.
        /// </summary>
        public List<PainelEquipeCronogramaDTO> SelectPainelEquipeCronogramaPrincipalDemanda(int idUsuario, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, DateTime Data, int RegistroInicio, int RegistroFim)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            ListaParametros.Add(new SqlParameter("@RegistroInicio", RegistroInicio));
            ListaParametros.Add(new SqlParameter("@RegistroFim", RegistroFim));

            // Unlike SelectPainelEquipeDemanda, the rows map to PainelEquipeCronogramaDTO. The
            // procedure's columns have to match that type.
            return ExecuteDataTable("SelectPainelEquipeCronogramaPrincipalDemanda", ListaParametros).ToList<PainelEquipeCronogramaDTO>();
        }

    }
}
