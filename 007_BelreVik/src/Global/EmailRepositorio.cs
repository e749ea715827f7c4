/*
 * Looks up e-mail recipients in two ways. A password-reset recipient is found by address, and
 * coaching recipients are found by a list of ids.
 */
using QualeMex.Global;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class EmailRepositorio : BaseRepositorio<BaseEntidade>
    {
        public EmailDestinatarioDTO SelectDestinatarioResetSenha(string email)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Email", email));

            // Yields null when no row matches the address, and any extra rows are ignored.
            return ExecuteDataTable("SelectDestinatarioResetSenha", ListaParametros).ToList<EmailDestinatarioDTO>().FirstOrDefault();
        }

        public List<EmailDestinatarioDTO> SelectDestinatarioCoaching(int[] idDestinatarios)
        {
            ListaParametros = new List<SqlParameter>();
            // A null array is passed as a null value. Otherwise the ids are joined into one string
            // by ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdDestinatarios", idDestinatarios == null ? (object)null : idDestinatarios.ConvertIntArrayToString()));

            return ExecuteDataTable("SelectDestinatarioCoaching", ListaParametros).ToList<EmailDestinatarioDTO>();
        }
    }
}
