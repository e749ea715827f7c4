/*
 * Reads area and functionality menus through stored procedures filtered by user, company and area
 * type, and maps each result table to a list of DTOs. Every query method replaces the inherited
 * ListaParametros with a new list before it calls ExecuteDataTable, so these methods rely on that
 * shared field being rebuilt on each call. SelectAreaFuncionalidadeWeb runs the same procedure as
 * SelectAreaFuncionalidade and then passes the flat rows to PreencherDTO, which nests them as one
 * DTO per area that carries its functionalities.
 */
using QualeMex.Areas;
using WellaNix.Areas;
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace BelreVik.Areas
{
    public class AreaFuncionalidadeRepositorio : BaseRepositorio<Area>
    {
        #region funcoes DTO
        public List<AreaFuncionalidadeDTO> SelectAreaFuncionalidade(int idUsuario,int IdEmpresa,int IdTipoArea)
        {
            // A new list on each call keeps parameters from an earlier query on this repository
            // from being sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoArea", IdTipoArea));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ExecuteDataTable("SelectAreaFuncionalidade", ListaParametros).ToList<AreaFuncionalidadeDTO>();
        }

        public List<SubFuncionalidadeDTO> SelectSubFuncionalidade(int idUsuario,int IdTipoArea)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoArea", IdTipoArea));
            return ExecuteDataTable("SelectSubFuncionalidade", ListaParametros).ToList<SubFuncionalidadeDTO>();
        }

        public List<FuncionalidadeDTO> SelectFuncionalidade(int IdTipoArea)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdTipoArea", IdTipoArea));
            return ExecuteDataTable("SelectFuncionalidade", ListaParametros).ToList<FuncionalidadeDTO>();
        }

        #endregion
        /// <summary>
        /// Uses the same stored procedure and parameters as SelectAreaFuncionalidade and differs
        /// only in reshaping the rows afterwards.
        /// </summary>
        public List<AreaFuncionalidadeDTO> SelectAreaFuncionalidadeWeb(int idUsuario,int IdEmpresa,int IdTipoArea)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoArea", IdTipoArea));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            var ListaAreaFuncionalidade= ExecuteDataTable("SelectAreaFuncionalidade", ListaParametros).ToList<AreaFuncionalidadeDTO>();
            return PreencherDTO(ListaAreaFuncionalidade);
        }
        /// <summary>
        /// Groups the flat rows by area. For example, rows (area 1, A), (area 1, B) and (area 2, C)
        /// give two DTOs: area 1 holds [A, B] and area 2 holds [C]. An empty input gives an empty
        /// list.
        /// </summary>
        public List<AreaFuncionalidadeDTO> PreencherDTO(List<AreaFuncionalidadeDTO> areaFuncionalidade)
        {
            var dtoAreFunc = new List<AreaFuncionalidadeDTO>();
            // Distinct compares the anonymous type by all three values, so one IdArea that appears
            // with two different icon or area texts yields two area DTOs, and each of them gets
            // every functionality of that IdArea.
            foreach (var item in areaFuncionalidade.Select(s => new { s.CasseIcone, s.IdArea, s.Area }).Distinct())
            {
                var dto = new AreaFuncionalidadeDTO();
                var ex = new List<AreaFuncionalidadeDTO>();
                dto.CasseIcone = item.CasseIcone;
                dto.IdArea = item.IdArea;
                dto.Area = item.Area;
                // This filter rescans the whole input for each area, so the work grows with areas
                // times rows.
                foreach (var itemAreaFuncionalidade in areaFuncionalidade.Where(w=> w.IdArea == item.IdArea))
                {
                    // Child entries carry only the functionality id, name and URL, and their area
                    // fields stay at their defaults.
                    var newFunc = new AreaFuncionalidadeDTO();
                    newFunc.IdFuncionalidade = itemAreaFuncionalidade.IdFuncionalidade;
                    newFunc.Funcionalidade = itemAreaFuncionalidade.Funcionalidade;
                    newFunc.UrlFuncionalidade = itemAreaFuncionalidade.UrlFuncionalidade;
                    ex.Add(newFunc);
                }
                dto.ListaFuncionalidade = ex.ToList();
                dtoAreFunc.Add(dto);
            }
            return dtoAreFunc;
        }
       
    }
}
