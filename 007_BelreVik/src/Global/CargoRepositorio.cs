/*
 * Reads and toggles a company's job roles (Cargo). A stored procedure feeds the DTO listing, and a
 * short-lived Context serves the entity queries and the active-flag toggle.
 */
using SydeRo;
using QualeMex.Cargos;
using WellaNix.Cargos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class CargoRepositorio : BaseRepositorio<Cargo>
    {
        public List<CargoDTO> SelectCargoEmpresa(int IdEmpresa)
        {


            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectCargoEmpresa", ListaParametros).ToList<CargoDTO>();
        }





        public List<Cargo> SelectCargo(int IdEmpresa, string CampoBusca)
        {
            // Include loads TipoCargo eagerly so it can still be read after the context is
            // disposed. The search text may match either Nome or Descricao.
            using (Context contexto = new Context())
            {
                // Active roles come first, each group ordered by Descricao.
                return contexto.Cargos.Include("TipoCargo").Where(w => w.IdEmpresa == IdEmpresa && (w.Nome.Contains(CampoBusca) || w.Descricao.Contains(CampoBusca))).OrderByDescending(o => o.Ativo).ThenBy(o => o.Descricao).ToList();
            }
        }

        public Cargo SelectCargoPorId(int Id)
        {
            using (Context contexto = new Context())
            {
                return contexto.Cargos.Where(w => w.Id == Id).FirstOrDefault();
            }
        }



        public void AtivarDesativar(int Id)
        {
            using (Context contexto = new Context())
            {
                var empresa = contexto.Cargos.Where(f => f.Id == Id).FirstOrDefault();
                // Negates Ativo and stamps DataAtualizacao, then commits through the same context
                // that loaded the row.
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = System.DateTime.Now;
                contexto.SaveChanges();
            }
        }

    }
}
