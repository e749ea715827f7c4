using QualeMex.Graficos;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BelreVik.Graficos
{
    /// <summary>
    /// Line charts of the home dashboard. As in GraficoProgressoRepositorio, tipo "Usuario" reads
    /// the user's own figures and "Equipe" those of the team; any other tipo yields an empty list.
    /// </summary>
    public class GraficoLinhaRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// HOME - GRÁFICO ENTREGUE X OPORTUNIDADE
        /// </summary>
        public List<GraficoLinhaDTO> SelectGraficoLinhaHome(int idEmpresa, int idUsuario, string tipo)
        {
            return SelectGraficoLinha("SelectGraficoLinhaHome", idEmpresa, idUsuario, tipo);
        }

        /// <summary>
        /// HOME - GRÁFICO PESQUISAS X PESQUISAS REALIZADAS
        /// </summary>
        public List<GraficoLinhaDTO> SelectGraficoLinhaPesquisaHome(int idEmpresa, int idUsuario, string tipo)
        {
            return SelectGraficoLinha("SelectGraficoLinhaPesquisaHome", idEmpresa, idUsuario, tipo);
        }

        private List<GraficoLinhaDTO> SelectGraficoLinha(string procedure, int idEmpresa, int idUsuario, string tipo)
        {
            DataTable data = new DataTable();

            this.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            if (tipo == "Usuario")
            {
                data = this.ExecuteDataTable(procedure, ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                data = this.ExecuteDataTable(procedure + "Equipe", ListaParametros);
            }

            return Geral.ToList<GraficoLinhaDTO>(data);
        }
    }
}
