/*
 * Lists the status entries of one material request. A new ListaParametros carries
 * @IdSolicitacaoMaterial to ExecuteDataTable under the name SelectStatusSolicitacaoMaterial, and
 * each returned row is mapped to a StatusSolicitacaoMaterialDTO.
 */
using QualeMex.SolicitacaoMaterials;
using SydeRo;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel;

namespace BelreVik.SolicitacaoMaterials
{
    public class StatusSolicitacaoMaterialRepositorio : BaseRepositorio<StatusSolicitacaoMaterial>
    {
        public List<StatusSolicitacaoMaterialDTO> SelectStatusSolicitacaoMaterial(int IdSolicitacaoMaterial)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdSolicitacaoMaterial", IdSolicitacaoMaterial));

            return ExecuteDataTable("SelectStatusSolicitacaoMaterial", ListaParametros).ToList<StatusSolicitacaoMaterialDTO>();
        }
    }
}
