/*
 * Loads the states visible to a user, each with its cities. It runs the SelectEstado call once,
 * which returns a flat table where every row pairs a state with one city, and reshapes that table
 * into nested EstadoDTO objects holding CidadeDTO lists.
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
    public class EstadoRepositorio : BaseRepositorio<Estado>
    {

        public List<EstadoDTO> SelectEstado(int IdUsuario)
        {

            // ListaParametros is an inherited field, so assigning a new list drops any parameters
            // left over from an earlier call.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var dt = ExecuteDataTable("SelectEstado", ListaParametros);

            // Grouping by state id and keeping the first row turns rows (1,SP,city 10), (1,SP,city
            // 11), (2,RJ,city 20) into the two states 1 and 2.
            List<EstadoDTO> listaEstado = Geral.ToList<SelectEstadoDTO>(dt)
                .Select(s => new EstadoDTO()
                {
                    Id = s.IdEstado,
                    UF = s.UF,
                    Nome = s.NomeEstado
                })
                .GroupBy(g => g.Id)
                .Select(s => s.First())
                    .ToList();

            foreach (var estado in listaEstado)
            {
                // Only this state's rows are kept, and grouping by city id keeps one entry per
                // city, so state 1 gets cities 10 and 11.
                estado.ListaCidade = Geral.ToList<SelectEstadoDTO>(dt)
                .Where(w => w.IdEstado == estado.Id)
                .Select(s => new CidadeDTO()
                {
                    Id = s.IdCidade,
                    Nome = s.NomeCidade
                })
                .GroupBy(g => g.Id)
                .Select(s => s.First())
                    .ToList();
            }

            return listaEstado;


        }

    }
}
