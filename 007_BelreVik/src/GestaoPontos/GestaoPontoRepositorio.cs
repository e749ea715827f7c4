/*
 * Runs time-tracking queries for a company over a date range and returns the rows either as a
 * DataSet holding one table or as a list of DTOs. Most methods take the same filters: company,
 * logged-in user, optional arrays of user and approver ids, and start and end dates. They build
 * identical parameter lists before calling ExecuteDataTable with a command name. The DataSet forms
 * rename their table to Consolidado or Apontamentos, except SelectGestaoPonto, which leaves the
 * name as ExecuteDataTable set it. The list forms go through Geral.ToList, and ListaParametros is
 * the inherited member that every call replaces first.
 */
using QualeMex.GestaoPontos;
using WellaNix.GestaoPontos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BelreVik.GestaoPontos
{
    public class GestaoPontoRepositorio : BaseRepositorio<GestaoPonto>
    {
        /// <summary>
        /// Returns the filtered grid wrapped in a DataSet named "table", without renaming the
        /// DataTable itself.
        /// </summary>
        public DataSet SelectGestaoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // A null or empty id array is sent as a null parameter instead of a converted string,
            // so a missing filter and an empty filter look the same to the command; otherwise
            // Geral.ConvertIntArrayToString turns the ids into one string. Example: null and new
            // int[0] both yield null, while {4, 9} yields that helper's text for 4 and 9.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            // Approver ids follow the same null-or-empty rule as the user ids above.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPonto", ListaParametros);

            // The collection initializer adds the returned DataTable to the new DataSet's Tables,
            // making it Tables[0]; DataTableCollection.Add throws if that table already belongs to
            // another DataSet.
            DataSet retorno = new DataSet("table") { Tables = { query } };

            return retorno;

        }

        /// <summary>
        /// Same filters and wrapping as SelectGestaoPonto, but it runs the extraction command and
        /// names its only table Consolidado.
        /// </summary>
        public DataSet SelectGestaoPontoExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPontoExtracao", ListaParametros);

            DataSet retorno = new DataSet("table") { Tables = { query } };

            // Tables[0] is the table added just above, the only one this DataSet holds.
            retorno.Tables[0].TableName = "Consolidado";

            return retorno;

        }

        /// <summary>
        /// Runs SelectGestaoPontoApontamentosEspelhoPontoAbono with the shared filters and returns
        /// it as a DataSet whose single table is named Apontamentos.
        /// </summary>
        public DataSet SelectGestaoPontoApontamentosEspelhoPontoAbono(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPontoApontamentosEspelhoPontoAbono", ListaParametros);

            DataSet retorno = new DataSet("table") { Tables = { query } };

            retorno.Tables[0].TableName = "Apontamentos";

            return retorno;

        }

        /// <summary>
        /// Uses the same table name Apontamentos as the method above, so code that reads
        /// Tables["Apontamentos"] works with either result; only the command differs.
        /// </summary>
        public DataSet SelectGestaoPontoApontamentosExtracao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPontoApontamentosExtracao", ListaParametros);

            DataSet retorno = new DataSet("table") { Tables = { query } };

            retorno.Tables[0].TableName = "Apontamentos";

            return retorno;

        }

        /// <summary>
        /// The only query here filtered by a single user and the dates alone, with no company or
        /// logged-in user parameter; rows map to RetornoGestaoPontoDTO.
        /// </summary>
        public List<RetornoGestaoPontoDTO> SelectGestaoPontoPorIdUsuarioReferencia(int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPontoPorIdUsuarioReferencia", ListaParametros);

            return Geral.ToList<RetornoGestaoPontoDTO>(query);

        }

        /// <summary>
        /// Takes the same filters as the DataSet methods but returns typed
        /// GestaoPontoEspelhoPontoDTO rows.
        /// </summary>
        public List<GestaoPontoEspelhoPontoDTO> SelectGestaoPontoApontamentosEspelhoPonto(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            // The command name ends in 2 while the method name does not, so a rename on either
            // side has to be matched by hand.
            var query = ExecuteDataTable("SelectGestaoPontoApontamentosEspelhoPonto2", ListaParametros);

            return Geral.ToList<GestaoPontoEspelhoPontoDTO>(query);

        }

        /// <summary>
        /// Same filters again, mapped to GestaoPontoEspelhoPontoAbonoDTO from a command whose name
        /// also ends in 2; unlike SelectGestaoPontoApontamentosEspelhoPontoAbono it returns a typed
        /// list rather than a DataSet.
        /// </summary>
        public List<GestaoPontoEspelhoPontoAbonoDTO> SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdAprovador, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", (IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAprovador", (IdAprovador == null || IdAprovador.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdAprovador))));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var query = ExecuteDataTable("SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2", ListaParametros);

            return Geral.ToList<GestaoPontoEspelhoPontoAbonoDTO>(query);

        }
    }
}
