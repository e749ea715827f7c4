/*
 * Maps functionalities to Cargo roles. One method returns functionalities not yet granted to a
 * Cargo, through a named query that also receives the logged-in user's Cargo. Another loads a
 * Cargo's existing grants with their Funcionalidade, and a third toggles one grant by its own row
 * id. Every method here manages its own context or query, so none of them joins a caller's
 * transaction.
 */
using QualeMex.Areas;
using WellaNix.Areas;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Areas
{

    public class FuncionalidadeCargoRepositorio : BaseRepositorio<FuncionalidadeCargo>
    {
        /// <summary>
        /// The query also receives IdCargoLogado, so the result can depend on the logged-in user's
        /// Cargo as well as the target one.
        /// </summary>
        public List<FuncionalidadeDTO> SelectFuncionalidadeSemCargo(int IdCargo, int IdCargoLogado)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo));
            ListaParametros.Add(new SqlParameter("@IdCargoLogado", IdCargoLogado));

            return ExecuteDataTable("SelectFuncionalidadeSemCargo", ListaParametros).ToList<FuncionalidadeDTO>();
        }

        public List<FuncionalidadeCargo> SelectFuncionalidadePorCargo(int IdCargo)
        {
            using (var contexto = new SydeRo.Context())
            {
                // Include loads each row's Funcionalidade eagerly, so it can still be read after
                // the context is disposed. Inactive grants are returned as well.
                return contexto.FuncionalidadeCargos
                               .Include("Funcionalidade")
                               .Where(w => w.IdCargo == IdCargo).ToList();
            }
        }

        /// <summary>
        /// Id is the link row's own key, not a Cargo or functionality id. The row must exist, and
        /// each call flips Ativo.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var contexto = new SydeRo.Context())
            {

                var Funcionalidades = contexto.FuncionalidadeCargos.FirstOrDefault(f => f.Id == Id);
                Funcionalidades.Ativo = !Funcionalidades.Ativo;
                Funcionalidades.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }

        }
    }
}
