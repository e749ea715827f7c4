/*
 * Lists the attachments of one ticket (Chamado) through the SelectChamadoAnexo procedure, mapping
 * each row to a ChamadoAnexoDTO.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class ChamadoAnexoRepositorio : BaseRepositorio<ChamadoAnexo>
    {
        public List<ChamadoAnexoDTO> SelectChamadoAnexo(int IdChamado, string CaminhoArquivo)
        {
            ListaParametros = new List<SqlParameter>();

            // Both values go to the procedure as parameters, and no filtering happens here in C#.
            ListaParametros.Add(new SqlParameter("@IdChamado", IdChamado));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));

            return ExecuteDataTable("SelectChamadoAnexo", ListaParametros).ToList<ChamadoAnexoDTO>();
        }


    }
}
