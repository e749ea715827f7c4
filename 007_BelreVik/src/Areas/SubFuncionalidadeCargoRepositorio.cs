/*
 * Manages which sub-functionalities are tied to a role given by IdCargo. A stored procedure
 * returns sub-functionality DTOs for a role, an entity query loads the role's link rows, and
 * AtivarDesativar flips the Ativo flag on one link.
 */
using WellaNix.Areas;
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System;
using QualeMex.Areas;

namespace BelreVik.Areas
{
    public class SubFuncionalidadeCargoRepositorio : BaseRepositorio<SubFuncionalidadeCargo>
    {
        public List<SubFuncionalidadeDTO> SelectSubFuncionalidadeSemCargo(int IdCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo));
            return ExecuteDataTable("SelectSubFuncionalidadeSemCargo", ListaParametros).ToList<SubFuncionalidadeDTO>();
        }

        public List<SubFuncionalidadeCargo> SelectSubFuncionalidadePorCargo(int IdCargo)
        {
            using (var context = new SydeRo.Context())
            {
                // The Include path loads each link's SubFuncionalidade and that item's
                // Funcionalidade before the context is disposed, so callers can still read them
                // afterwards.
                return context.SubFuncionalidadeCargo.Include("SubFuncionalidade.Funcionalidade")
                    .Where(w => w.IdCargo == IdCargo).ToList();
            }
        }
        public void AtivarDesativar(int Id)
        {
            using (var context = new SydeRo.Context())
            {
                // The Id must exist. With no match, FirstOrDefault yields null and the next line
                // throws a NullReferenceException.
                var subFuncionalidadeCargo = context.SubFuncionalidadeCargo.Where(f => f.Id == Id).FirstOrDefault();
                subFuncionalidadeCargo.Ativo = !subFuncionalidadeCargo.Ativo;
                subFuncionalidadeCargo.DataAtualizacao = DateTime.Now;
                // Calling this twice restores the original Ativo value, and each call stamps the
                // update time.
                context.SaveChanges();
            }
        }
    }
}
