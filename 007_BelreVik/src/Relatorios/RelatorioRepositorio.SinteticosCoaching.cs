/*
 * Each method here runs one named database command through ExecuteDataTable and returns its rows
 * to report callers. SelectRelatorioAnaliticoExecucaoMultipla first runs a category query and then
 * one query per category, and SelectAvaliacaoCoachingPerformance reshapes its rows into a header,
 * evaluations and steps. Every method first assigns a new list to the shared ListaParametros field
 * and fills it before the call, so nothing from an earlier call is carried over. Identifier arrays
 * are sent as strings built by ConvertIntArrayToString. The first group of methods sends null for
 * both a null and an empty array, while the coaching methods send null only for a null array.
 */
namespace BelreVik.Relatorios
{
    using QualeMex.Base;
    using QualeMex.Relatorios;
    using WellaNix.Base;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using BelreVik.Base;

    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Runs SelectSharePontoCrosMPDV filtered by company, user, organisational arrays and a
        /// date range. The single result table is returned inside a DataSet under a fixed
        /// descriptive name.
        /// </summary>
        public DataSet SelectSharePontoCrosMPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list replaces the field so that parameters from whichever method ran before on
            // this instance are not sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Null and empty arrays both become a null value. For example, new int[0] and null
            // give the same parameter, while { 4, 9 } is passed to ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            // Both dates are passed as given, with no swap or check that DataInicio precedes
            // DataTermino.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectSharePontoCrosMPDV", ListaParametros);
            // The collection initializer adds Consulta to the new DataSet's Tables, so it becomes
            // table 0, which the next line renames.
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            // The name set here replaces whatever name ExecuteDataTable gave the table. Callers
            // that look the table up by name must use this exact text.
            dsRetorno.Tables[0].TableName = "Share, Ponto extra, MPDV, Cross";
            return dsRetorno;
        }

        /// <summary>
        /// This method uses the same eight filters and the same wrapping as
        /// SelectSharePontoCrosMPDV. Only the command name and the table label "Efetividade"
        /// differ.
        /// </summary>
        public DataSet SelectSinteticoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // This applies the same null-or-empty to null rule as the other methods in this first
            // group.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectSinteticoEfetividade", ListaParametros);
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            // Rename table 0 so that consumers find it as "Efetividade".
            dsRetorno.Tables[0].TableName = "Efetividade";
            return dsRetorno;
        }

        /// <summary>
        /// This method runs SelectSinteticoCheckIn with the standard eight filters and labels the
        /// result "CheckIn".
        /// </summary>
        public DataSet SelectSinteticoCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The command name matches the method name, as in the other single-table reports here.
            var Consulta = ExecuteDataTable("SelectSinteticoCheckIn", ListaParametros);
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            dsRetorno.Tables[0].TableName = "CheckIn";
            return dsRetorno;
        }

        /// <summary>
        /// This method runs SelectRelatorioAnaliticoAcoes with the standard filters and returns one
        /// table wrapped in a DataSet.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoAcoes(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectRelatorioAnaliticoAcoes", ListaParametros);
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            // The table is labelled "CheckIn", the same label that SelectSinteticoCheckIn and
            // SelectRelatorioAnaliticoOcorrencia use. A caller can't tell these DataSets apart by
            // table name.
            dsRetorno.Tables[0].TableName = "CheckIn";
            return dsRetorno;
        }

        /// <summary>
        /// This method runs SelectRelatorioAnaliticoOcorrencia with the standard filters and
        /// returns one table wrapped in a DataSet.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoOcorrencia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectRelatorioAnaliticoOcorrencia", ListaParametros);
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            // This method also labels its table "CheckIn".
            dsRetorno.Tables[0].TableName = "CheckIn";
            return dsRetorno;
        }

        /// <summary>
        /// This method returns one DataSet per category that SelectCategoriasComProduto lists, each
        /// holding one table named after its category. For example, if three categories come back,
        /// the method runs four commands and returns three DataSets in the order the categories
        /// were listed. If no categories come back, the loop never runs and the method returns an
        /// empty list.
        /// </summary>
        public List<DataSet> SelectRelatorioAnaliticoExecucaoMultipla(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // The category lookup is filtered only by company, so the user and organisational
            // filters don't narrow which categories get a query.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Rows are mapped into CategoriaDTO objects. Only Id and Nome are read below.
            var lstCategorias = ZenraVel.Funcoes.Geral.ToList<QualeMex.Global.CategoriaDTO>(ExecuteDataTable("SelectCategoriasComProduto", ListaParametros));
            List<DataSet> lstRetorno = new List<DataSet>();
            foreach (var item in lstCategorias)
            {
                // The list is rebuilt on each pass because the field still holds the previous
                // parameters. Adding to it instead would send @IdEmpresa and the others twice.
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
                // @IdCategoria is the only parameter that changes between passes. All other
                // filters are identical for every category.
                ListaParametros.Add(new SqlParameter("@IdCategoria", item.Id));
                ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
                ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
                ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
                ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
                ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
                ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
                // Every category runs the same command, SelectRelatorioPesquisaAnaliticoGenerico2,
                // so each result differs only by the category filter.
                var teste = ExecuteDataTable("SelectRelatorioPesquisaAnaliticoGenerico2", ListaParametros);
                DataSet test = new DataSet("table");
                test.Tables.Add(teste);
                // Each category gets its own DataSet, so two categories with the same Nome never
                // meet in one Tables collection.
                test.Tables[0].TableName = item.Nome;
                lstRetorno.Add(test);
            }
            return lstRetorno;
        }

        /// <summary>
        /// This method has a wider filter set covering hierarchy roles and forms. Here only a null
        /// array becomes null, so an empty array is still passed to ConvertIntArrayToString, unlike
        /// in the methods above.
        /// </summary>
        public DataSet SelectAvaliacaoCoachingAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            // @IdFormulario is the only filter this method has that SelectAvaliacaoCoachingPDV
            // lacks.
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectAvaliacaoCoachingAnalitico", ListaParametros);
            // The table is not renamed, so it keeps whatever name ExecuteDataTable gave it.
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            return dsRetorno;
        }

        /// <summary>
        /// This method uses the same filters and null rule as SelectAvaliacaoCoachingAnalitico,
        /// minus the form filter, and runs SelectAvaliacaoCoachingPDV.
        /// </summary>
        public DataSet SelectAvaliacaoCoachingPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var Consulta = ExecuteDataTable("SelectAvaliacaoCoachingPDV", ListaParametros);
            DataSet dsRetorno = new DataSet("table") { Tables = { Consulta } };
            return dsRetorno;
        }

        /// <summary>
        /// This method turns flat rows from SelectRelatorioUltimosCoachings into a three-level
        /// object: the header comes from the first row, then one detail per evaluation, then one
        /// step entry per step within each evaluation. Only company and user filter the rows.
        /// </summary>
        public RelatorioUltimosCoachingsDTO SelectAvaliacaoCoachingPerformance(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Each row repeats the header, evaluation and step columns, so the three levels are
            // recovered by grouping below.
            List<RetornoRelatorioUltimosCoachingsDTO> lstCoachings = ZenraVel.Funcoes.Geral.ToList<RetornoRelatorioUltimosCoachingsDTO>(ExecuteDataTable("SelectRelatorioUltimosCoachings", ListaParametros)).ToList();
            RelatorioUltimosCoachingsDTO dados = new RelatorioUltimosCoachingsDTO();
            // With no rows, the default DTO is returned with empty header fields and an empty
            // detail list, so callers can still iterate the list.
            if (lstCoachings.Count > 0)
            {
                // Header fields come only from the first row. If later rows carry different header
                // values, those values are dropped.
                dados = lstCoachings.Select(s => new RelatorioUltimosCoachingsDTO
                {
                    Diretoria = s.Diretoria,
                    Regional = s.Regional,
                    Filial = s.Filial,
                    Usuario = s.Usuario,
                    Cargo = s.Cargo,
                    Superior = s.Superior,
                }).FirstOrDefault();
                // GroupBy keeps keys in order of first appearance, and First keeps that row's
                // values. For example, rows (A,p1), (A,p2), (B,p1) give details A then B, with
                // QuantidadeClientes, Nota and Data taken from the first A row.
                dados.ListaRelatorioUltimosCoachingsDetalhe = lstCoachings.Select(s =>
                       new RelatorioUltimosCoachingsDetalheDTO
                       {
                           IdAvaliacao = s.IdAvaliacao,
                           QuantidadeClientes = s.QuantidadeClientes,
                           Nota = s.Nota,
                           Data = s.Data
                       }
                   ).GroupBy(g => g.IdAvaliacao).Select(s => s.First()).ToList();
                // For each evaluation, all rows are scanned again, matching rows are filtered and
                // then grouped by Passo. In the example, A gets p1 and p2 with NotaPasso from the
                // first row of each, and B gets p1.
                foreach (var passo in dados.ListaRelatorioUltimosCoachingsDetalhe)
                    passo.ListaRelatorioUltimosCoachingsDetalhePassos = lstCoachings.Where(w => w.IdAvaliacao == passo.IdAvaliacao).Select(s =>
                           new RelatorioUltimosCoachingsDetalhePassosDTO
                           {
                               IdAvaliacao = s.IdAvaliacao,
                               Nota = s.NotaPasso,
                               Passo = s.Passo
                           }
                       ).GroupBy(g => g.Passo).Select(s => s.First()).ToList();
            }
            else
                dados.ListaRelatorioUltimosCoachingsDetalhe = new List<RelatorioUltimosCoachingsDetalheDTO>();
            // In both branches, callers receive a non-null DTO with a non-null
            // ListaRelatorioUltimosCoachingsDetalhe.
            return dados;
        }
    }
}
