/*
 * Fetches the facial-validation record for a company, user and file path through the
 * SelectValidacaoFacial command.
 */
using QualeMex.ValidacaoFacial;
using WellaNix.ValidacaoFacial;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class ValidacaoFacialRepositorio : BaseRepositorio<ValidacaoFacial> 
    {
        /// <summary>
        /// Only the first mapped row is returned: the result is null when the command gives no
        /// rows, and any further rows are dropped.
        /// </summary>
        public ValidacaoFacialDTO SelectValidacaoFacial(int idEmpresa, int idUsuario, string caminhoArquivo)  
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivo));
            return Geral.ToList<ValidacaoFacialDTO>(ExecuteDataTable("SelectValidacaoFacial", ListaParametros)).FirstOrDefault();
        }
    }
}
