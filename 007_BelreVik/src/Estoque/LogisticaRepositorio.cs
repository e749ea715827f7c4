/*
 * Loads a user's logistics history for a company as flat rows, one per moved item, and nests them
 * into HistoricoLogisticaDTO headers that carry their item lists. SelectHistoricoLogistica runs
 * the command with both ids, then PreencherDTO groups the rows in memory and returns an empty list
 * for empty input.
 */
using QualeMex.Estoque;
using WellaNix.Estoques;
using ZenraVel;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Estoque
{
    public class LogisticaRepositorio : BaseRepositorio<Logistica>
    {
        public List<HistoricoLogisticaDTO> SelectHistoricoLogistica(int idEmpresa, int idUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            var dbReturn = this.ExecuteDataTable("SelectHistoricoLogistica", this.ListaParametros).ToList<HistoricoLogisticaDTO>();
            return PreencherDTO(dbReturn);
        }

        public List<HistoricoLogisticaDTO> PreencherDTO(List<HistoricoLogisticaDTO> logistica)
        {
            List<HistoricoLogisticaDTO> listaReturn = new List<HistoricoLogisticaDTO>();
            // Headers are the distinct combinations of Id, GUID, DataInclusao, Cliente and
            // Subordinado, compared by value. If rows with one Id differ in any of those fields,
            // each variant becomes its own header, and each receives every item row with that Id,
            // because the inner filter matches on Id only.
            foreach (var item in logistica.Select(s => new { s.Id, s.GUID, s.DataInclusao, s.Cliente,s.Subordinado }).Distinct())
            {
                HistoricoLogisticaDTO objHistoricoLogistica = new HistoricoLogisticaDTO();
                List<HistoricoLogisticaItemDTO> listItem = new List<HistoricoLogisticaItemDTO>();

                objHistoricoLogistica.Id = item.Id;
                objHistoricoLogistica.GUID = item.GUID;
                objHistoricoLogistica.DataInclusao = item.DataInclusao;
                objHistoricoLogistica.Cliente = item.Cliente;
                objHistoricoLogistica.Subordinado = item.Subordinado;
                
                // Each item copies only IdItemEstoque, ItemEstoque and Quantidade from its row.
                // For rows (7, item 3, qty 2) and (7, item 5, qty 1), record 7 ends up with two
                // items in row order.
                foreach (var itenLogistica in logistica.Where(w => w.Id == item.Id))
                {
                    HistoricoLogisticaItemDTO objItemLogistica = new HistoricoLogisticaItemDTO();

                    objItemLogistica.IdItemEstoque = itenLogistica.IdItemEstoque;
                    objItemLogistica.ItemEstoque = itenLogistica.ItemEstoque;
                    objItemLogistica.Quantidade = itenLogistica.Quantidade;

                    listItem.Add(objItemLogistica);
                }

                objHistoricoLogistica.ListaHistoricoLogisticaItem = listItem.ToList();
                listaReturn.Add(objHistoricoLogistica);
            }
            return listaReturn;
        }
    }
}
