/*
 * Report queries for the RelatorioRepositorio partial class. Each public method turns its filter
 * arguments into a new list of SqlParameter objects in the ListaParametros field, runs one named
 * command through ExecuteDataTable, and returns the resulting DataTable in one of two ways:
 * wrapped in a DataSet, or mapped to a typed DTO list by Geral.ToList. Integer and string array
 * filters are flattened into single string values by Geral helpers, and a null array becomes a
 * parameter with a null Value. SelectEspelhoPontoEletronicoV3 is the only method that runs two
 * commands with one parameter list; it joins the detail rows to their totals by CPF.
 * ListaParametros is a field, not a local, so every method assigns a new list before adding
 * parameters, and nothing from an earlier call carries into the next.
 */
using QualeMex.PontoEletronico;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using QualeMex.Relatorios;
using System.Linq;

namespace BelreVik.Relatorios
{
	public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Sends eight parameters: user, company, four id-array filters and a date range. It
        /// returns the single result table inside a DataSet named "table", and the other
        /// DataSet-returning methods below repeat this pattern.
        /// </summary>
        public System.Data.DataSet SelectRelatorioJustificativa(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned rather than the old one being cleared, so parameters left by
            // whichever method ran last on this instance are dropped here.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // When the array is null, the conditional's type is string and its value null, so the
            // SqlParameter gets a null Value rather than DBNull.Value. ADO.NET does not send a
            // value for such a parameter, so the command falls back on its own handling of the
            // missing argument. A non-null array, even an empty one, goes through
            // Geral.ConvertIntArrayToString instead.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The command name passed here selects what runs. The DataTable that comes back is
            // used as is, with no mapping to DTOs.
            var resultado = ExecuteDataTable("SelectRelatorioJustificativa", ListaParametros);

            // The collection initializer adds resultado as the DataSet's only table. ADO.NET lets
            // a DataTable belong to one DataSet at a time, so the returned table must not already
            // be attached to another.
            return new System.Data.DataSet("table")
            {
                Tables = {
        		    resultado
    		}
            };
        }

        /// <summary>
        /// Uses the same shape of filters as the report above, with IdCliente in place of
        /// IdDiretoria. The rows are mapped to RelatorioUsuarioClienteAgendaJustificativaDTO
        /// objects instead of being returned as a DataSet.
        /// </summary>
        public List<RelatorioUsuarioClienteAgendaJustificativaDTO> SelectUsuarioClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdPromotor, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            // The parameters are added in a different order from SelectRelatorioJustificativa, but
            // each one carries its own name.
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The DataTable goes straight into Geral.ToList, and its list is returned without
            // filtering, sorting or null checks here.
            return Geral.ToList<RelatorioUsuarioClienteAgendaJustificativaDTO>(ExecuteDataTable("SelectUsuarioClienteAgendaJustificativa", ListaParametros));
        }

        /// <summary>
        /// Takes a list of user ids instead of one requesting user, so a single call can cover
        /// several users over the date range. A null array becomes a null-valued parameter, as
        /// elsewhere.
        /// </summary>
        public List<RelatorioUsuarioClienteAgendaJustificativaClienteDTO> SelectUsuarioClienteAgendaJustificativaCliente(int[] IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<RelatorioUsuarioClienteAgendaJustificativaClienteDTO>(ExecuteDataTable("SelectUsuarioClienteAgendaJustificativaCliente", ListaParametros));
        }

        /// <summary>
        /// Month and year are sent as separate integers with no range check here; for example, Mes
        /// = 13 or Ano = 0 reaches the command unchanged.
        /// </summary>
        public List<SelectLicencaPorEmpresaDTO> SelectLicencaPorEmpresa(int IdEmpresa, int Mes, int Ano)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Mes", Mes));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));

            return Geral.ToList<SelectLicencaPorEmpresaDTO>(ExecuteDataTable("SelectLicencaPorEmpresa", ListaParametros));
        }

        /// <summary>
        /// Takes the same eight arguments and parameter names as
        /// SelectUsuarioClienteAgendaJustificativa. It differs only in the command it runs and in
        /// mapping to RelatorioAprovarJustificativaDTO.
        /// </summary>
        public List<RelatorioAprovarJustificativaDTO> SelectAprovarClienteAgendaJustificativa(int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdRegional, int[] IdFilial, int[] IdPromotor, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<RelatorioAprovarJustificativaDTO>(ExecuteDataTable("SelectAprovarClienteAgendaJustificativa", ListaParametros));
        }

        /// <summary>
        /// The location ids arrive as strings, not integers, so IdLocais is flattened with
        /// Geral.ConvertStringArrayToString while the other filters still use the integer
        /// converter. The result uses the same DTO type as SelectUsuarioClienteAgendaJustificativa.
        /// </summary>
        public List<RelatorioUsuarioClienteAgendaJustificativaDTO> SelectUsuarioCronogramaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // A null IdLocais array gives a null-valued parameter, just as the integer filters do.
            ListaParametros.Add(new SqlParameter("@IdLocais", IdLocais == null ? null : Geral.ConvertStringArrayToString(IdLocais)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<RelatorioUsuarioClienteAgendaJustificativaDTO>(ExecuteDataTable("SelectUsuarioCronogramaJustificativa", ListaParametros));
        }

        /// <summary>
        /// Like SelectUsuarioClienteAgendaJustificativaCliente, it sends only a user id list and
        /// the date range. It runs a different command and maps to
        /// RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO.
        /// </summary>
        public List<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO> SelectUsuarioCronogramaAgendaJustificativaTarefa(int[] IdUsuario, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<RelatorioUsuarioCronogramaAgendaJustificativaTarefaDTO>(ExecuteDataTable("SelectUsuarioCronogramaAgendaJustificativaTarefa", ListaParametros));
        }

        /// <summary>
        /// Mirrors SelectUsuarioCronogramaJustificativa, including the string-array IdLocais
        /// filter, but runs a different command and maps to
        /// RelatorioAprovarJustificativaCronogramaDTO.
        /// </summary>
        public List<RelatorioAprovarJustificativaCronogramaDTO> SelectAprovarCronogramaAgendaJustificativa(int IdUsuario, int IdEmpresa, string[] IdLocais, int[] IdRegional, int[] IdFilial, int[] IdPromotor, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdLocais", IdLocais == null ? null : Geral.ConvertStringArrayToString(IdLocais)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<RelatorioAprovarJustificativaCronogramaDTO>(ExecuteDataTable("SelectAprovarCronogramaAgendaJustificativa", ListaParametros));
        }

        /// <summary>
        /// Has the same parameter list, in the same order, as SelectRelatorioJustificativa; only
        /// the command name differs. The table again comes back wrapped in a DataSet named "table".
        /// </summary>
        public System.Data.DataSet SelectRelatorioSincronismo(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var resultado = ExecuteDataTable("SelectRelatorioSincronismo", ListaParametros);

            return new System.Data.DataSet("table")
            {
                Tables = {
        		    resultado
    		}
            };
        }

        /// <summary>
        /// Adds a ninth filter, IdCargo, to the usual eight and places it first in the list. A null
        /// IdCargo becomes a null-valued parameter, like the other arrays.
        /// </summary>
        public System.Data.DataSet SelectRelatorioPontoEletronicoAnalitico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var resultado = ExecuteDataTable("SelectRelatorioPontoEletronicoAnalitico", ListaParametros);

            return new System.Data.DataSet("table")
            {
                Tables = {
        		    resultado
    		}
            };
        }

        /// <summary>
        /// Matches SelectRelatorioPontoEletronicoAnalitico without the IdCargo filter, and runs its
        /// own command name.
        /// </summary>
        public System.Data.DataSet SelectRelatorioPontoEletronicoAnaliticoWeb(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var resultado = ExecuteDataTable("SelectRelatorioPontoEletronicoAnaliticoWeb", ListaParametros);

            return new System.Data.DataSet("table")
            {
                Tables = {
        		    resultado
    		}
            };
        }

        /// <summary>
        /// Sends only scalar filters, so no array conversion or null handling happens. The rows are
        /// mapped to LocalIntermediarioDTO.
        /// </summary>
        public List<LocalIntermediarioDTO> SelectDetalhePontoEletronico(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return Geral.ToList<LocalIntermediarioDTO>(ExecuteDataTable("SelectDetalhePontoEletronico", ListaParametros));
        }

        /// <summary>
        /// Uses one reference date instead of a start and end range. Besides the single IdUsuario,
        /// it adds IdUsuarios and IdCliente array filters, for nine filter parameters plus the
        /// date.
        /// </summary>
        public List<EspelhoPontoEletronicoDTO> SelectEspelhoPontoEletronico(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataReferencia)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // DataReferencia is the only date sent; any period it implies is worked out by the
            // command, not here.
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));

            // The command name carries a V2 suffix that the method name lacks, so the two cannot
            // be matched by name alone.
            return Geral.ToList<EspelhoPontoEletronicoDTO>(ExecuteDataTable("SelectEspelhoPontoEletronicoV2", ListaParametros));
        }

        /// <summary>
        /// The signature takes IdEmpresa before IdUsuario, the reverse of most methods here, so
        /// callers passing arguments by position must keep this order. The command name also
        /// differs from the method name.
        /// </summary>
        public System.Data.DataSet RelatorioAnaliticoCheckListDeVisita(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var resultado = ExecuteDataTable("SelectRelatorioCheckListDeVisita", ListaParametros);

            return new System.Data.DataSet("table")
            {
                Tables = {
                    resultado
    		}
            };
        }

        /// <summary>
        /// Runs two commands with the same parameters: one returns detail rows, the other returns
        /// totals. Each total is then given the detail rows that share its CPF. Only the totals
        /// list is returned, so the detail rows are reachable through each total's ListaPonto.
        /// </summary>
        public List<TotaisEspelhoPontoEletronicoV3DTO> SelectEspelhoPontoEletronicoV3(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The detail rows come from a command with a V4 suffix, although the method and DTO
            // names end in V3.
            List<EspelhoPontoEletronicoV3DTO> result = Geral.ToList<EspelhoPontoEletronicoV3DTO>(ExecuteDataTable("SelectEspelhoPontoEletronicoV4", ListaParametros));
            // The second command receives the same ListaParametros instance, holding the same
            // SqlParameter objects as the first call.
            List<TotaisEspelhoPontoEletronicoV3DTO> result2 = Geral.ToList<TotaisEspelhoPontoEletronicoV3DTO>(ExecuteDataTable("SelectTotaisEspelhoPontoEletronicoV4", ListaParametros));
            // For each total, the whole detail list is scanned, so the work grows with the number
            // of totals times the number of detail rows.
            using (List<TotaisEspelhoPontoEletronicoV3DTO>.Enumerator enumerator = result2.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TotaisEspelhoPontoEletronicoV3DTO total = enumerator.Current;
                    // Worked example: detail rows with CPF A, A, B and C, and totals for A, B and
                    // D, give A two rows, B one row and D an empty list. The C row belongs to no
                    // total, so it is absent from what is returned. Matching uses == on CPF, and
                    // the rows keep their order from result.
                    total.ListaPonto = (from w in result
                                        where w.CPF == total.CPF
                                        select w).ToList<EspelhoPontoEletronicoV3DTO>();
                }
            }
            // The totals come back in the order the totals command produced them, each with its
            // ListaPonto filled in by the loop above.
            return result2;
        }

        /// <summary>
        /// Has the same eight parameters as the other DataSet reports and differs only in its
        /// command name. The single table is wrapped in a DataSet named "table".
        /// </summary>
        public System.Data.DataSet SelectRelatorioUsabilidade(int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // As in the other DataSet reports, the table is used exactly as ExecuteDataTable
            // returns it, with no changes to columns or rows.
            var resultado = ExecuteDataTable("SelectRelatorioUsabilidade", ListaParametros);

            return new System.Data.DataSet("table")
            {
                Tables = {
        		    resultado
    		}
            };
        }
    }

}
