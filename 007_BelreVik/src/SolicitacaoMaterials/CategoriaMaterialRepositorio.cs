/*
 * Runs the "SelectCategoriaMaterial" command for one company and maps the returned table rows into
 * CategoriaMaterialDTO objects.
 */
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using static ZenraVel.Funcoes.Geral;

namespace BelreVik.SolicitacaoMaterials
{
    public class CategoriaMaterialRepositorio : BaseRepositorio<CategoriaMaterial>
    {
        public List<CategoriaMaterialDTO> SelectCategoriaMaterial(int IdEmpresa)
        {
            // ListaParametros is an inherited field, so it is rebuilt here to keep parameters from
            // earlier calls out of this command.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            var result = ToList<CategoriaMaterialDTO>(base.ExecuteDataTable("SelectCategoriaMaterial", this.ListaParametros));
            return result;
        }
    }
}
