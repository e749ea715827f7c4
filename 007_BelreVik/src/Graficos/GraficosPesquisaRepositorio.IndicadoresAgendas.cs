/*
 * Runs SQL Server stored procedures for survey indicators, schedules ("agendas") and active users,
 * and reshapes their results into chart DTOs made of categories and named series. Each method
 * builds a fresh parameter list in the inherited ListaParametros field, passes it to the inherited
 * ExecuteDataTable or ExecuteScalar, and then maps the rows. Five methods share one pivot:
 * distinct category labels are taken from one column, rows are grouped by "Titulo" into series,
 * and each series gets its "Valor" numbers in row order. Two methods return the first row mapped
 * by Geral.ToList, and one returns a single scalar as text.
 */
using QualeMex.Graficos;
using QualeMex.Graficos.Selsara;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Listar Pesquisa por Indicador - Coluna Deitado
        /// </summary>    
        /// <param name="IdEmpresa">IdEmpresa do usuário</param>
        /// <param name="IdFilial">IdFilial do usuário</param>
        /// <param name="IdUsuario">IdUsuario do Usuário</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">DataTermino</param>
        /// <returns></returns>
        public RetornoGraficoColunaDeitadoDTO SelectPesquisaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            // The inherited list is replaced at the start of each call, so parameters from an
            // earlier call on the same instance never reach this procedure.
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array becomes a null Value. SqlClient does not send that as SQL NULL, so the
            // procedure's default for @IdFilial is used instead. A non-null array is packed into
            // one string by Geral.ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));

            // Every column read below ("Nome", "Titulo", "Valor") must be present in the returned
            // table, or the indexers and Field calls throw.
            var dt = ExecuteDataTable("SelectPesquisaPorIndicador", ListaParametros);

            var lista = new RetornoGraficoColunaDeitadoDTO() { series = new System.Collections.Generic.List<SeriesGraficoColuna>() };
            var listaCategories = new System.Collections.Generic.List<string>();

            // Collects the distinct "Nome" values in the order they first appear. A DBNull name
            // becomes "" through ToString. Contains is a linear scan, so this is quadratic in the
            // number of distinct names.
            foreach (DataRow row in dt.Rows)
            {
                if (!listaCategories.Contains(row["Nome"].ToString()))
                    listaCategories.Add(row["Nome"].ToString());
            }
            // An empty result gives empty categories and, from the loop below, an empty series
            // list, not null.
            lista.categories = listaCategories.ToArray();

            // GroupBy keeps groups in the order their "Titulo" key first appears, and that fixes
            // the series order. A DBNull title yields a null key, which still forms its own group.
            foreach (var linha in  from myRow in dt.AsEnumerable() group myRow by myRow.Field<string>("Titulo") into g
                                   let count = g.Count()
                                   select new { g, count })
            {
                var seCol = new SeriesGraficoColuna();

                // The query rescans the whole table and keeps this title's values in row order. It
                // does not match them to categories by name, so data[i] lines up with
                // categories[i] only when the procedure returns one row per title per name in a
                // consistent order. For example, rows (A,X,1), (A,Y,2), (B,X,3), (B,Y,4) give
                // categories [A,B], X=[1,3] and Y=[2,4].
                var values = from myRow in dt.AsEnumerable()
                             where myRow.Field<string>("Titulo") == linha.g.Key
                             select myRow.Field<decimal>("Valor");

                seCol.name = linha.g.Key;
                // ToArray runs the query here. Field<decimal> throws InvalidCastException when a
                // "Valor" cell is DBNull or the column is not decimal.
                seCol.data = values.ToArray();

                lista.series.Add(seCol);
            }

            return lista;
        }
        /// <summary>
        /// Listar Pesquisa Média por Indicador - Coluna Deitado
        /// </summary>        
        /// <param name="IdEmpresa">IdEmpresa do usuário</param>
        /// <param name="IdFilial">IdFilial do usuário</param>
        /// <param name="IdUsuario">IdUsuario do Usuário</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">DataTermino</param>
        /// <returns></returns>
        public RetornoGraficoColunaDeitadoDTO SelectPesquisaMediaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            // A fresh list again, so nothing from another method's call is reused.
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));

            // The parameters and the pivot below are the same as in
            // SelectPesquisaPorIndicadorColunaDeitado. Only the stored procedure that produces the
            // rows differs.
            var dt = ExecuteDataTable("SelectPesquisaMediaPorIndicador", ListaParametros);

            var lista = new RetornoGraficoColunaDeitadoDTO() { series = new System.Collections.Generic.List<SeriesGraficoColuna>() };

            var listaCategories = new System.Collections.Generic.List<string>();

            // Category labels come from "Nome" in first-appearance order, with DBNull shown as "".
            foreach (DataRow row in dt.Rows)
            {
                if (!listaCategories.Contains(row["Nome"].ToString()))
                    listaCategories.Add(row["Nome"].ToString());
            }
            lista.categories = listaCategories.ToArray();


            // One series per distinct "Titulo", ordered by first appearance. The same row-order
            // alignment with the categories applies.
            foreach (var linha in from myRow in dt.AsEnumerable()
                                  group myRow by myRow.Field<string>("Titulo") into g
                                  let count = g.Count()
                                  select new { g, count }
            )
            {
                var seCol = new SeriesGraficoColuna();

                // The values are taken positionally per title, so a missing name row for a title
                // shifts every later value of that series one category to the left.
                var values = from myRow in dt.AsEnumerable()
                             where myRow.Field<string>("Titulo") == linha.g.Key
                             select myRow.Field<decimal>("Valor");


                seCol.name = linha.g.Key;
                seCol.data = values.ToArray();

                lista.series.Add(seCol);
            }

            return lista;
        }
        /// <summary>
        /// Listar Indicadores Selsara
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa do usuário logado</param>
        /// <param name="IdFilial">Id da filial do usuário logado</param>
        /// <param name="IdUsuarios">Ids Usuários</param>
        /// <param name="IdUsuario">Id do usuário logado</param>
        /// <param name="DataInicio">Data início da pesquisa</param>
        /// <param name="DataTermino">Data fim da pesquisa</param>
        /// <returns></returns>
        public RetornoIndicadoresSelsaraDTO SelectIndicadoresSelsara(int IdEmpresa, int[] IdFilial, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // The method takes two user inputs, and they go to different parameters. The
            // IdUsuarios array becomes the string @IdUsuarios, while the single IdUsuario goes in
            // as an int.
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            // As with @IdFilial, a null array leaves @IdUsuarios to the procedure's default.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Geral.ToList maps the result table to a list of DTOs, and only the first element is
            // returned. FirstOrDefault yields null when the procedure returns no rows, so callers
            // must handle null.
            return Geral.ToList<RetornoIndicadoresSelsaraDTO>(ExecuteDataTable("SelectAgendasPeriodoEmpresa", ListaParametros)).FirstOrDefault();
        }
        /// <summary>
        /// Listar Indicadores Albetec
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa do usuário logado</param>
        /// <param name="IdDiretoria">Id da diretoria do usuário</param>
        /// <param name="IdRegional">Id da regional do usuário</param>
        /// <param name="IdFilial">Id da filial do usuário</param>
        /// <param name="IdRede">Ids Redes</param>
        /// <param name="IdBandeira">Ids Bandeiras</param>
        /// <param name="IdCliente">Ids Clientes</param>
        /// <param name="IdCargo">Ids Cargos</param>
        /// <param name="IdUsuarios">Ids Usuários</param>
        /// <param name="IdUsuario">Id do usuário logado</param>
        /// <param name="DataInicio">Data início da pesquisa</param>
        /// <param name="DataTermino">Data fim da pesquisa</param>
        /// <returns></returns>
        public RetornoIndicadoresSelsaraDTO SelectIndicadoresAlbetec(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // Nine filters are sent. The company id, the logged-in user id and the two dates go as
            // typed values, and each of the eight arrays goes as one converted string.
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Each array filter follows the same rule: null leaves that parameter to the
            // procedure's default, and otherwise Geral.ConvertIntArrayToString packs it into one
            // string.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The result has the same DTO type and first-row-or-null rule as
            // SelectIndicadoresSelsara, with more filters and a different procedure.
            return Geral.ToList<RetornoIndicadoresSelsaraDTO>(ExecuteDataTable("SelectAgendasPeriodoAlbetec", ListaParametros)).FirstOrDefault();
        }
        /// <summary>
        /// Listar Usuários ativos da empresa
        /// </summary>
        /// <param name="IdEmpresa">IdEmpresa</param>
        /// <returns></returns>
        public RetornoGraficoColunaDTO SelectUsuarioAtivosEmpresa(int IdEmpresa, int[] IdFilial, int IdUsuarioLogado, int[] IdUsuario)
        {
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // Here the array of user ids goes to @IdUsuario and the single logged-in id goes to
            // @IdUsuarioLogado, which is the opposite naming from the other methods.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            var dt = ExecuteDataTable("SelectUsuarioAtivosEmpresa", ListaParametros);

            // This chart has exactly one category, "Cargo", and every row becomes its own series
            // with a single value. A row ("X", 5) therefore gives the series name "X" and data
            // [5].
            var lista = new RetornoGraficoColunaDTO() { categories = new string[] { "Cargo" }, series = new System.Collections.Generic.List<SeriesGraficoColuna>() };
            foreach (DataRow row in dt.Rows)
            {
                var coluna = new SeriesGraficoColuna();
                coluna.name = row["Cargo"].ToString();
                // The count is read through its text form, so Convert.ToDecimal parses it with the
                // current culture. A DBNull cell gives "" and throws FormatException.
                coluna.data = new decimal[] { Convert.ToDecimal(row["QtdeUsuario"].ToString()) };
                lista.series.Add(coluna);

            }

            // With no rows, the single category stays and the series list is empty.
            return lista;
        }
        /// <summary>
        /// Select Hunter por empresa.
        /// </summary>
        /// <param name="IdEmpresa">IdEmpresa</param>
        /// <param name="DataInicio">DataInicio</param>
        /// <param name="DataTermino">DataTermino</param>
        /// <returns></returns>
        public string SelectHunterPorEmpresa(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Only the scalar result of the procedure is used, turned into text by ToString. A
            // DBNull result gives "".
            return ExecuteScalar("SelectHunterPorEmpresa", ListaParametros).ToString();
        }
        /// <summary>
        /// Select Agendas Porcentagem da Empresa
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa logada</param>
        /// <param name="IdFilial">Ids da filial da empresa</param>
        /// <param name="IdUsuario">Ids dos usuários atribuírdos a filial</param>
        /// <param name="DataInicio">Data Início</param>
        /// <param name="DataTermino">Data Fim</param>
        /// <returns></returns>
        public RetornoGraficoColunaDTO SelectAgendasPorcentagemEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            // The user id array is sent as @IdUsuario here, and a null array again falls back to
            // the procedure's default.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The result must have "DataReferencia", "Titulo" and "Valor" columns.
            var dt = ExecuteDataTable("SelectAgendasPorcentagemEmpresa", ListaParametros);

            var lista = new RetornoGraficoColunaDTO() { series = new System.Collections.Generic.List<SeriesGraficoColuna>() };

            var listaCategories = new System.Collections.Generic.List<string>();

            // Categories are the distinct "DataReferencia" values in first-appearance order. Their
            // labels are whatever ToString yields for the column's type, so for a date column the
            // text follows the current culture.
            foreach (DataRow row in dt.Rows)
            {
                if (!listaCategories.Contains(row["DataReferencia"].ToString()))
                    listaCategories.Add(row["DataReferencia"].ToString());
            }
            // The return type here is RetornoGraficoColunaDTO, not the ColunaDeitado type, but
            // categories and series are filled the same way.
            lista.categories = listaCategories.ToArray();

            // One series per "Titulo" in first-appearance order. Each series holds its "Valor"
            // numbers in row order, so the procedure must emit one row per title per reference
            // date in the same date order.
            foreach (var linha in from myRow in dt.AsEnumerable()
                                  group myRow by myRow.Field<string>("Titulo") into g
                                  let count = g.Count()
                                  select new { g, count })
            {
                var seCol = new SeriesGraficoColuna();

                // For example, rows (d1,X,10), (d1,Y,20), (d2,X,30), (d2,Y,40) give categories
                // [d1,d2], X=[10,30] and Y=[20,40].
                var values = from myRow in dt.AsEnumerable()
                             where myRow.Field<string>("Titulo") == linha.g.Key
                             select myRow.Field<decimal>("Valor");

                seCol.name = linha.g.Key;
                // A DBNull or non-decimal "Valor" makes Field<decimal> throw InvalidCastException
                // here, when ToArray runs the query.
                seCol.data = values.ToArray();

                lista.series.Add(seCol);
            }

            return lista;
        }
        /// <summary>
        /// Select Agendas Planejadas da Empresa
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa logada</param>
        /// <param name="IdFilial">Ids da filial da empresa</param>
        /// <param name="IdUsuario">Ids dos usuários atribuírdos a filial</param>
        /// <param name="DataInicio">Data Início</param>
        /// <param name="DataTermino">Data Fim</param>
        /// <returns></returns>
        public RetornoGraficoColunaDeitadoDTO SelectAgendasPlanejadasEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The parameters and pivot are the same as in SelectAgendasPorcentagemEmpresa, except
            // that the result is the ColunaDeitado DTO.
            var dt = ExecuteDataTable("SelectAgendasPlanejadasEmpresa", ListaParametros);

            var lista = new RetornoGraficoColunaDeitadoDTO() { series = new System.Collections.Generic.List<SeriesGraficoColuna>() };

            var listaCategories = new System.Collections.Generic.List<string>();

            foreach (DataRow row in dt.Rows)
            {
                // Reference dates are deduplicated by their text form, so two values with the same
                // ToString collapse into one category.
                if (!listaCategories.Contains(row["DataReferencia"].ToString()))
                    listaCategories.Add(row["DataReferencia"].ToString());
            }
            lista.categories = listaCategories.ToArray();

            foreach (var linha in from myRow in dt.AsEnumerable()
                                  group myRow by myRow.Field<string>("Titulo") into g
                                  let count = g.Count()
                                  select new { g, count })
            {
                var seCol = new SeriesGraficoColuna();

                // Values are aligned to the reference dates only through row order, as in the
                // other pivots.
                var values = from myRow in dt.AsEnumerable()
                             where myRow.Field<string>("Titulo") == linha.g.Key
                             select myRow.Field<decimal>("Valor");

                seCol.name = linha.g.Key;
                seCol.data = values.ToArray();

                lista.series.Add(seCol);
            }

            return lista;
        }
        /// <summary>
        /// Select Agendas Executadas Período Empresa
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa logada</param>
        /// <param name="IdFilial">Ids da filial da empresa</param>
        /// <param name="IdUsuario">Ids dos usuários atribuírdos a filial</param>
        /// <param name="DataInicio">Data Início</param>
        /// <param name="DataTermino">Data Fim</param>
        /// <returns></returns>
        public RetornoGraficoColunaDeitadoDTO SelectAgendasExecutadasPeriodoEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new System.Collections.Generic.List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The parameters and pivot are the same as in SelectAgendasPlanejadasEmpresa, with a
            // different procedure.
            var dt = ExecuteDataTable("SelectAgendasExecutadasPeriodoEmpresa", ListaParametros);

            var lista = new RetornoGraficoColunaDeitadoDTO() { series = new System.Collections.Generic.List<SeriesGraficoColuna>() };

            var listaCategories = new System.Collections.Generic.List<string>();

            foreach (DataRow row in dt.Rows)
            {
                if (!listaCategories.Contains(row["DataReferencia"].ToString()))
                    listaCategories.Add(row["DataReferencia"].ToString());
            }
            lista.categories = listaCategories.ToArray();

            // Series order follows the first appearance of each "Titulo". A title that is missing
            // for some dates gets a shorter data array than the categories.
            foreach (var linha in from myRow in dt.AsEnumerable()
                                  group myRow by myRow.Field<string>("Titulo") into g
                                  let count = g.Count()
                                  select new { g, count })
            {
                var seCol = new SeriesGraficoColuna();

                var values = from myRow in dt.AsEnumerable()
                             where myRow.Field<string>("Titulo") == linha.g.Key
                             select myRow.Field<decimal>("Valor");

                seCol.name = linha.g.Key;
                seCol.data = values.ToArray();

                lista.series.Add(seCol);
            }

            // An empty result returns empty categories and an empty series list.
            return lista;
        }
    }
}
