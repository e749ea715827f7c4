/*
 * Runs the "SelectMaterialBandeiraPorEmpresa" command for one company and maps its rows into
 * MaterialBandeiraDTO objects.
 */
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using static ZenraVel.Funcoes.Geral;

namespace BelreVik.SolicitacaoMaterials
{
    public class MaterialBandeiraRepositorio : BaseRepositorio<MaterialBandeira>
    {
        public List<MaterialBandeiraDTO> SelectMaterialBandeiraEmpresa(int idEmpresa)
        {
            // The inherited parameter list is replaced first, so the command receives only
            // @IdEmpresa.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            var result = ToList<MaterialBandeiraDTO>(ExecuteDataTable("SelectMaterialBandeiraPorEmpresa", ListaParametros));
            return result;
        }
    }
}
