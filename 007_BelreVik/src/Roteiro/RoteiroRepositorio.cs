/*
 * Reads route data and client-by-weekday data through named database commands and returns each
 * table wrapped in a DataSet named "table". It also flips a route's active flag through an entity
 * context. Both readers reset the inherited ListaParametros list before executing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WellaNix.Roteiros;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Roteiro
{
    public class RoteiroRepositorio : BaseRepositorio<WellaNix.Roteiros.Roteiro>
    {
        public DataSet SelectRoteiro(int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));

            DataTable dt = ExecuteDataTable("SelectRoteiro", ListaParametros);

            DataSet dataSet = new DataSet("table");

            dataSet.Tables.Add(dt);

            return dataSet;
        }

        public DataSet BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            // Only a null array becomes a null parameter here. An empty array still goes through
            // Geral.ConvertIntArrayToString, unlike the filters elsewhere in this document that
            // treat an empty array as null.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiaSemana", IdDiaSemana == null ? null : Geral.ConvertIntArrayToString(IdDiaSemana)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Ativo", Ativo));

            DataTable dt = ExecuteDataTable("SelectClienteDiaSemana", ListaParametros);

            DataSet dataSet = new DataSet("table");

            dataSet.Tables.Add(dt);

            return dataSet;
        }
        public void AtivarDesativarRoteiro(int idRoteiro)
        {
            using (SydeRo.Context db = new SydeRo.Context())
            {
                WellaNix.Roteiros.Roteiro tb = db.Roteiros.FirstOrDefault(f => f.Id == idRoteiro);
                // Toggles the current value and records the local update time before SaveChanges
                // writes both.
                tb.Ativo = !tb.Ativo;
                tb.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
