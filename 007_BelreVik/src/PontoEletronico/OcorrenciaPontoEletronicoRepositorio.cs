/*
 * Reads a user's time-clock occurrences by running one database command with the user id and an
 * image path, then maps the rows to OcorrenciaPontoEletronicoDTO objects.
 */
using SydeRo;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.PontoEletronico
{
    public class OcorrenciaPontoEletronicoRepositorio : BaseRepositorio<OcorrenciaPontoEletronico>
    {
        public List<OcorrenciaPontoEletronicoDTO> SelectOcorrenciaPontoEletronico(int IdEmpresa, int IdUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return ExecuteDataTable("SelectOcorrenciaPontoEletronico", ListaParametros).ToList<OcorrenciaPontoEletronicoDTO>();
        }
    }
}
