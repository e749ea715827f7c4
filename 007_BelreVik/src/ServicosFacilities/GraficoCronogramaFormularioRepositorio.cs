/*
 * Fetches GraficoCronogramaFormularioDTO rows filtered by company, user and TipoCronograma by
 * running a single stored procedure and mapping its table with Geral.ToList.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.ServicosFacilities
{
    public class GraficoCronogramaFormularioRepositorio : BaseRepositorio<GraficoCronogramaFormulario>
    {
        public List<GraficoCronogramaFormularioDTO> SelectGraficoFormularioCronograma(int IdEmpresa, int IdUsuario, int TipoCronograma)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));

            // The procedure name, SelectGraficoCronogramaFormularioPorId, differs from the method
            // name, which matters when tracing this call into the database.
            return Geral.ToList<GraficoCronogramaFormularioDTO>(ExecuteDataTable("SelectGraficoCronogramaFormularioPorId", ListaParametros));
        }
    }
}
