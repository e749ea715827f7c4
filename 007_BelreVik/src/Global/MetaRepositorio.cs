/*
 * Runs two stored procedures for Meta records. The read filters goals by company, by a date range
 * and by eight optional id-list filters. The load starts a bulk goal insert for one company. Both
 * methods rebuild the inherited ListaParametros field before calling the inherited execution
 * helpers, so parameters from an earlier call are never reused. The read wraps its single result
 * table in a DataSet, while the load reports failure through a Retorno instead of throwing.
 */
using WellaNix.Global;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class MetaRepositorio : BaseRepositorio<Meta>
    {
        public DataSet SelectMetaPortal(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor,
            int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio,
            DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array becomes a parameter with a null value. Any other array is flattened
            // into one string by ConvertIntArrayToString, so the procedure receives each filter as
            // text. The seven filters below follow the same pattern.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria == null ? (string)null : IdDiretoria.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? (string)null : IdRegional.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? (string)null : IdFilial.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor == null ? (string)null : IdDiretor.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional == null ? (string)null : IdGerenteRegional.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial == null ? (string)null : IdGerenteFilial.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor == null ? (string)null : IdSupervisor.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null ? (string)null : IdPromotor.ConvertIntArrayToString())));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectMetaPortal", ListaParametros);

            // The single result table goes into a new DataSet named "table", and that DataSet is
            // what callers receive.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Asks the InsertCargaMeta procedure to load goals for the company. The scalar result is
        /// discarded, so only success or failure reaches the caller.
        /// </summary>
        public Retorno InsertCargaMeta(int IdEmpresa)
        {
            Retorno ret = new Retorno();

            try
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

                ExecuteScalar("InsertCargaMeta", ListaParametros);
            }
            catch (Exception)
            {
                // Any exception from the call stops here. The caller sees only Sucesso set to
                // false and this fixed message, not the underlying error.
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao inserir metas!";
            }

            return ret;
        }
    }
}
