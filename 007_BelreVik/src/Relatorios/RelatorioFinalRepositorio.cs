/*
 * Reads final-report rows and single records through named database commands, and flips a record's
 * active flag through an entity context. The two readers rebuild the inherited ListaParametros
 * list before each ExecuteDataTable call, so each call sends only its own parameters. The toggle
 * does not use that list and opens its own SydeRo.Context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QualeMex.Relatorios;
using WellaNix.Relatorios;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Relatorios
{
    public class RelatorioFinalRepositorio : BaseRepositorio<RelatorioFinal>
    {
        public DataSet SelectRelatorioFinal(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // A null or zero-length filter array is sent as a null parameter, and any other array
            // goes through Geral.ConvertIntArrayToString as one value. So {3, 7} is converted,
            // while {} becomes null.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null || IdUsuario.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectRelatorioFinal", ListaParametros);

            DataSet dataSet = new DataSet("table");

            dataSet.Tables.Add(dt);

            return dataSet;
        }

        public RelatorioFinalDTO SelectRelatorioFinalPorId(int Id)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Id", Id));

            // Maps the result rows to DTOs and keeps the first one; when there are no rows,
            // FirstOrDefault yields null.
            return Geral.ToList<RelatorioFinalDTO>(ExecuteDataTable("SelectRelatorioFinalPorId", ListaParametros)).FirstOrDefault();
        }

        public void AtivarDesativar(int Id)
        {
            using (SydeRo.Context db = new SydeRo.Context())
            {
                RelatorioFinal tb = db.RelatorioFinal.FirstOrDefault(f => f.Id == Id);
                // Inverts the stored flag instead of setting it, so two calls restore the original
                // value; the timestamp uses local time.
                tb.Ativo = !tb.Ativo;
                tb.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
