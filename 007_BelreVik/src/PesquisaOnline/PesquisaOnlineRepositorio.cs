/*
 * Queries online survey evaluations through stored procedures. The queries cover a filtered search
 * returned as a DataSet, one evaluation's rows in two DTO shapes, and a company's evaluation
 * status types. Each method replaces the inherited ListaParametros, runs one procedure and
 * converts the resulting table.
 */
using QualeMex.Avaliacoes;
using QualeMex.Global;
using WellaNix.Base;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.PesquisaOnline
{
    public class PesquisaOnlineRepositorio : BelreVik.Base.BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// A null or empty id array is passed as a null value; otherwise ConvertIntArrayToString
        /// joins the ids into one string parameter. The dates and IdAvaliacaoBusca are passed
        /// unchanged.
        /// </summary>
        public DataSet SelectPesquisaOnline(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] IdCliente, int[] IdStatus, int[] IdFormulario, System.DateTime DataInicio, System.DateTime DataTermino, string IdAvaliacaoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null || IdUsuario.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdStatus", IdStatus == null || IdStatus.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdStatus)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null || IdFormulario.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdAvaliacaoBusca", IdAvaliacaoBusca));
            var table = ExecuteDataTable("SelectPesquisaOnline", ListaParametros);
            // The table is wrapped in a new DataSet named "table"; DataSet.Tables.Add throws if
            // the table already belongs to another DataSet.
            DataSet ds = new DataSet("table");
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// Takes the same IdAvaliacao as SelectAvaliacaoPesquisaOnlinePDF; the two differ only in
        /// the procedure run and the DTO type filled.
        /// </summary>
        public List<AvaliacaoPesquisaOnlineDTO> SelectAvaliacaoPesquisaOnline(int IdAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            return ZenraVel.Funcoes.Geral.ToList<AvaliacaoPesquisaOnlineDTO>(ExecuteDataTable("SelectAvaliacaoPesquisaOnline", ListaParametros));
        }

        public List<AvaliacaoPesquisaOnlinePDFDTO> SelectAvaliacaoPesquisaOnlinePDF(int IdAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            return ZenraVel.Funcoes.Geral.ToList<AvaliacaoPesquisaOnlinePDFDTO>(ExecuteDataTable("SelectAvaliacaoPesquisaOnlinePDF", ListaParametros));
        }

        /// <summary>
        /// Only the company id is sent; each result row becomes a ValorDTO.
        /// </summary>
        public List<ValorDTO> SelectTipoStatusAvaliacao(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ZenraVel.Funcoes.Geral.ToList<ValorDTO>(ExecuteDataTable("SelectTipoStatusAvaliacao", ListaParametros));
        }
    }
}
