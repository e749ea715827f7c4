/*
 * Reads schedule tasks through named queries and flips a task's active flag through a Context.
 * Each query method replaces the base ListaParametros with a new list and passes the query name to
 * ExecuteDataTable. The methods then either map every row, keep only the first row (null when
 * nothing comes back), or wrap the table in a DataSet.
 */
using SydeRo;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.ServicosFacilities
{
	public class FacilitiesCronogramaTarefasRepositorio : BaseRepositorio<FacilitiesCronogramaTarefas>
	{
        public FacilitiesCronogramaTarefasDTO SelectFacilitiesCronogramaTarefasPorId(int Id)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));

            // If several rows come back only the first is kept, and if none come back the result
            // is null.
            return ExecuteDataTable("SelectFacilitiesCronogramaTarefasPorId", ListaParametros).ToList<FacilitiesCronogramaTarefasDTO>().FirstOrDefault();
        }

        public FacilitiesCronogramaDTO SelectFacilitiesCronogramaPorIdUsuario(int IdUsuario)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return ExecuteDataTable("SelectFacilitiesCronogramaPorIdUsuario", ListaParametros).ToList<FacilitiesCronogramaDTO>().FirstOrDefault();
        }

        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                FacilitiesCronogramaTarefas entidade = contexto.FacilitiesCronogramaTarefass.FirstOrDefault(f => f.Id == Id);
                // This is a toggle rather than a set, so calling it twice with the same Id
                // restores the original state.
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public DataSet SelectTarefasAtivas(int IdEmpresa, int IdUsuario, string CampoBusca, int idCronograma)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Unlike SelectMaterial, this method passes a null CampoBusca through unchanged.
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdCronograma", idCronograma));

            // The result table is returned as the only table of a new DataSet named table.
            var ds = new DataSet("table");
            var data = ExecuteDataTable("SelectTarefasAtivas", ListaParametros);
            ds.Tables.Add(data);
            return ds;
        }
    }
}
