/*
 * Offers two value lookups over the inherited generic repository. One lookup is keyed by a date
 * given as text, the other by user and domain. Each rebuilds ListaParametros, runs its procedure
 * and maps the rows to ValorDTO.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class ValorRepositorio : BaseRepositorio<Valor>
    {
        /// <summary>
        /// Data is sent as text with no conversion, so the procedure receives whatever format the
        /// caller used.
        /// </summary>
        public List<ValorDTO> SelectValor(string Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Data", Data));
            return ExecuteDataTable("SelectValor", ListaParametros).ToList<ValorDTO>();
        }
        /// <summary>
        /// Both ids are passed to SelectValorDominio, and the procedure alone decides which values
        /// the user sees for that domain.
        /// </summary>
        public List<ValorDTO> SelectValorDominio(int idUsuario, int idDominio)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdDominio", idDominio));
            return ExecuteDataTable("SelectValorDominio", ListaParametros).ToList<ValorDTO>();
        }
    }
}
