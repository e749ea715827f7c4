/*
 * Reads stock records through stored procedures named after each method, passing arguments through
 * the inherited ListaParametros list. Query results arrive as a DataTable that Geral.ToList maps
 * into DTO lists; the two export methods instead wrap it in a DataSet under a fixed table name.
 * The activation toggles bypass the procedures and work on the entity context: AtivarDesativar
 * opens and disposes its own context, while AtivarDesativarByIdVenda works inside a context the
 * caller owns.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class EstoqueSportsRepositorio : BaseRepositorio<EstoqueSports>
    {
        public List<EstoqueSportsDTO> SelectEstoqueSports(int IdEmpresa, int IdCliente)
        {
            // Each method replaces ListaParametros before adding to it, because the list lives on
            // the repository instance and reusing it would resend the previous call's parameters.
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            base.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            // The result is whatever rows the procedure returns for this company and client,
            // mapped into DTOs.
            return Geral.ToList<EstoqueSportsDTO>(ExecuteDataTable("SelectEstoqueSports", ListaParametros));
        }

        public EstoqueSportsDTO SelectEstoqueSportsPorId(int Id)
        {
            EstoqueSportsDTO retorno = new EstoqueSportsDTO();

            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@Id", Id));

            // FirstOrDefault yields null when the procedure returns no row, so the DTO created
            // above is discarded and callers receive null rather than a blank object.
            retorno = Geral.ToList<EstoqueSportsDTO>(ExecuteDataTable("SelectEstoqueSportsPorId", ListaParametros)).FirstOrDefault();

            return retorno;
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                var registro = ctx.EstoqueSportss.FirstOrDefault(f => f.Id == Id);

                // The flag is inverted rather than set, so two calls restore the original state;
                // DataAtualizacao is stamped with local time on every call.
                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;

                ctx.SaveChanges();
            }

        }

        public void AtivarDesativarByIdVenda(Context ctx, int IdVenda)
        {
            // The Any check means a sale with no linked stock row leaves the context untouched and
            // skips SaveChanges; if several rows share IdVendaSports, only the first one returned
            // is toggled.
            if (ctx.EstoqueSportss.Where(f => f.IdVendaSports == IdVenda).Any())
            {
                var registro = ctx.EstoqueSportss.FirstOrDefault(f => f.IdVendaSports == IdVenda);

                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;

                ctx.SaveChanges();
            }
        }

        public List<EstoqueSportsConsolidadoDTO> SelectEstoqueSportsConsolidado(int IdEmpresa, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null filter array is sent as a null value instead of being converted, so callers
            // can leave that filter unset; non-null arrays are turned into a single string by
            // Geral.ConvertIntArrayToString.
            base.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            base.ListaParametros.Add(new SqlParameter("@IdProdutoSports", IdProdutoSports == null ? null : Geral.ConvertIntArrayToString(IdProdutoSports)));
            base.ListaParametros.Add(new SqlParameter("@IdCategoriaSports", IdCategoriaSports == null ? null : Geral.ConvertIntArrayToString(IdCategoriaSports)));
            base.ListaParametros.Add(new SqlParameter("@Data", Data));

            return Geral.ToList<EstoqueSportsConsolidadoDTO>(ExecuteDataTable("SelectEstoqueSportsConsolidado", ListaParametros));
        }

        public List<EstoqueSportsDTO> SelectEstoqueSportsPorIdProduto(int IdEmpresa, int IdCliente, int IdProdutoSports)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            base.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            base.ListaParametros.Add(new SqlParameter("@IdProdutoSports", IdProdutoSports));

            return Geral.ToList<EstoqueSportsDTO>(ExecuteDataTable("SelectEstoqueSportsPorIdProduto", ListaParametros));
        }

        public DataSet SelectEstoqueSportsConsolidadoExportar(int IdEmpresa, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            base.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            base.ListaParametros.Add(new SqlParameter("@IdProdutoSports", IdProdutoSports == null ? null : Geral.ConvertIntArrayToString(IdProdutoSports)));
            base.ListaParametros.Add(new SqlParameter("@IdCategoriaSports", IdCategoriaSports == null ? null : Geral.ConvertIntArrayToString(IdCategoriaSports)));
            base.ListaParametros.Add(new SqlParameter("@Data", Data));

            // Uses the same five parameters as SelectEstoqueSportsConsolidado, but keeps the raw
            // DataTable instead of mapping it to DTOs.
            DataTable dados = ExecuteDataTable("SelectEstoqueSportsConsolidadoExportar", ListaParametros);

            // Cria DataSet
            DataSet retorno = new DataSet("table")
            {
                Tables = { dados }
            };

            // The DataSet is named "table" and its single table is renamed, so consumers look it
            // up as "txtMovimentacoes".
            retorno.Tables[0].TableName = "txtMovimentacoes";

            return retorno;
        }

        public DataSet SelectEstoqueProdutoSportsConsolidadoExportar(int IdEmpresa, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            base.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            base.ListaParametros.Add(new SqlParameter("@IdProdutoSports", IdProdutoSports == null ? null : Geral.ConvertIntArrayToString(IdProdutoSports)));
            base.ListaParametros.Add(new SqlParameter("@IdCategoriaSports", IdCategoriaSports == null ? null : Geral.ConvertIntArrayToString(IdCategoriaSports)));
            base.ListaParametros.Add(new SqlParameter("@Data", Data));

            DataTable dados = ExecuteDataTable("SelectEstoqueProdutoSportsConsolidadoExportar", ListaParametros);

            // Cria DataSet
            DataSet retorno = new DataSet("table")
            {
                Tables = { dados }
            };

            // Differs from the other export only in the procedure and in the table name, here
            // "txtProdutos".
            retorno.Tables[0].TableName = "txtProdutos";

            return retorno;
        }
    }
}
