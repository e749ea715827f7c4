/*
 * Fetches the coaching adherence totals for clients. SelectCoachingIndicadorCliente sends company,
 * user, hierarchy filter arrays and a date range to ExecuteDataTable under the name
 * SelectCoachingIndicadorClientes. SelectCoachingIndicadorClientePreencherDTO then copies the
 * result's columns into one SelectCoachingIndicadorClientesDTO. The ListaParametros member is
 * replaced on each call.
 */
using System;
using System.Collections.Generic;
using BelreVik.Base;
using WellaNix.Usuarios;
using WellaNix;
using WellaNix.Clientes;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using System.Data;
using System.Net.Http.Headers;
using QualeMex.Usuarios;
using QualeMex.Graficos;

namespace BelreVik.Graficos
{
    public class SelectCoachingIndicadorClientesRepositorio : BaseRepositorio<Usuario>
    {
        public SelectCoachingIndicadorClientesDTO SelectCoachingIndicadorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // Each filter array is sent as one parameter. A null array stays null, and any other
            // array is first turned into a value by Geral.ConvertIntArrayToString.
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)),
                new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)),
                new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)),
                new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)),
                new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            DataTable lista = ExecuteDataTable("SelectCoachingIndicadorClientes", ListaParametros);
            return SelectCoachingIndicadorClientePreencherDTO(lista);
        }

        private SelectCoachingIndicadorClientesDTO SelectCoachingIndicadorClientePreencherDTO(DataTable data)
        {
            SelectCoachingIndicadorClientesDTO item = new SelectCoachingIndicadorClientesDTO();
            // Every row overwrites the same fields, so the last row's values are the ones
            // returned. An empty table returns the freshly constructed DTO with none of these
            // fields set.
            foreach (DataRow record in data.Rows)
            {
                // The three totals are parsed from the column's text, so a null or non-numeric
                // value makes int.Parse throw. Aderencia is kept as the returned text, with no
                // parsing.
                item.TotalAderente = int.Parse(record["TotalAderente"].ToString());
                item.TotalNaoAderente = int.Parse(record["TotalNaoAderente"].ToString());
                item.Total = int.Parse(record["Total"].ToString());
                item.Aderencia = record["Aderencia"].ToString();
            }
            return item;
        }
    }
}
