/*
 * Returns one company's TipoRotaJustificativa records by running the SelectTipoRotaJustificativa
 * procedure with @IdEmpresa and mapping each row to a TipoRotaJustificativaDTO.
 */
using QualeMex.Roteirizacao;
using WellaNix.Roteirizacao;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.Roteirizacao
{
    public class TipoRotaJustificativaRepositorio : BaseRepositorio<TipoRotaJustificativa>
    {
        public List<TipoRotaJustificativaDTO> SelectTipoRotaJustificativa(int idEmpresa)
        {
            // The parameter list is rebuilt on each call, so earlier parameters are never sent
            // again.
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return this.ExecuteDataTable("SelectTipoRotaJustificativa", this.ListaParametros).ToList<TipoRotaJustificativaDTO>();
        }
    }
}
