/*
 * Lists the AplicativoEmbarcado records of one company. It sends IdEmpresa to the
 * SelectAplicativoEmbarcado command and maps each returned row to an AplicativoEmbarcadoDTO, typed
 * only as BaseEntidade for the base repository.
 */
using QualeMex.Global;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

namespace BelreVik.Global
{
    public class AplicativoEmbarcadoRepositorio : BaseRepositorio<BaseEntidade>
    {
        public List<AplicativoEmbarcadoDTO> SelectAplicativoEmbarcado(int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            return ExecuteDataTable("SelectAplicativoEmbarcado", ListaParametros).ToList<AplicativoEmbarcadoDTO>();
        }
    }
}
