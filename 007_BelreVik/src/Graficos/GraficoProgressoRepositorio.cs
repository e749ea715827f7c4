/*
 * Reads progress-chart data for a company and user through stored procedures, picking the
 * individual or team procedure from the tipo string. Both public methods rebuild the shared
 * ListaParametros field with the same two parameters before running their query. Chart rows are
 * mapped by Geral.ToList, while the complement figures are copied into a single DTO by the private
 * filler.
 */
using QualeMex.Graficos;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Graficos
{
    public class GraficoProgressoRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Only the exact values "Usuario" and "Equipe" run a query; any other tipo leaves the
        /// table empty, so Geral.ToList gets a table with no rows.
        /// </summary>
        public List<GraficoProgressoDTO> SelectGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            DataTable data = new DataTable();

            // ListaParametros is an instance field shared by every query method, so it is replaced
            // here rather than added to.
            this.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            if (tipo == "Usuario")
            {
                data = this.ExecuteDataTable("SelectGraficoProgresso", ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                data = this.ExecuteDataTable("SelectGraficoProgressoEquipe", ListaParametros);
            }

            return Geral.ToList<GraficoProgressoDTO>(data);
        }

        /// <summary>
        /// Follows the same tipo rule as SelectGraficoProgresso; an unmatched tipo yields a DTO
        /// with default values.
        /// </summary>
        public ComplementoGraficoProgressoDTO SelectComplementoGraficoProgresso(int idEmpresa, int idUsuario, string tipo)
        {
            DataTable data = new DataTable();

            this.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            if (tipo == "Usuario")
            {
                data = this.ExecuteDataTable("SelectComplementoGraficoProgressoPadrao", ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                data = this.ExecuteDataTable("SelectComplementoGraficoProgressoPadraoEquipe", ListaParametros);
            }

            return ComplementoGraficoProgressoPreencherDTO(data);
        }

        private ComplementoGraficoProgressoDTO ComplementoGraficoProgressoPreencherDTO(DataTable data)
        {
            var Item = new ComplementoGraficoProgressoDTO();
            // Each row overwrites the same DTO, so with several rows only the last one's values
            // remain; with no rows the fields keep their defaults.
            foreach (DataRow row in data.Rows)
            {
                // DBNull converts to an empty string, which Int32.Parse rejects with a
                // FormatException, so the counts must never be null.
                Item.QtdeCoaching = Int32.Parse(row["QtdeCoaching"].ToString());
                Item.PorcentagemCoaching = row["PorcentagemCoaching"].ToString();
                Item.QtdePesquisa = Int32.Parse(row["QtdePesquisa"].ToString());
                Item.PorcentagemPesquisa = row["PorcentagemPesquisa"].ToString();
            }
            return Item;
        }
    }
}
