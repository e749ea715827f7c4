/*
 * Builds store-level indicator results for charts from stored procedures, with one method per
 * indicator: price, presence, space, promotion and the agreement dashboard. Each method refills
 * the inherited ListaParametros list, runs one or two procedures through ExecuteDataTable and maps
 * the rows to DTOs with ZenraVel.Funcoes.Geral.ToList. The results are then summed into totals and
 * adherence values, or pivoted into category and series arrays for a horizontal column chart.
 * Because every method assigns the shared ListaParametros field, two calls on the same instance
 * must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : Base.BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Rows are mapped to PrecoProdutoLojaDTO, and the method returns them with two aggregates.
        /// Total is a "matching/all" ratio string: if the OK columns sum to 3, Abaixo to 1 and
        /// Acima to 2, Total is "3/6". Aderencia is the plain sum of every row's Aderencia value.
        /// </summary>
        public QualeMex.Graficos.TotalPrecoProdutoLojaDTO SelectPrecoProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned so that parameters from an earlier call on this instance are
            // not carried over. The three id arrays are sent as strings from
            // ConvertIntArrayToString, and a null array gives a null parameter value.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var retorno = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.PrecoProdutoLojaDTO>(ExecuteDataTable("SelectPrecoProdutoLoja", ListaParametros));
            var precoRetorno = new QualeMex.Graficos.TotalPrecoProdutoLojaDTO()
            {
                PrecoProdutoLoja = retorno,
                Total = retorno.Sum(s => s.OK).ToString() + "/" + (retorno.Sum(s => s.OK) + retorno.Sum(s => s.Abaixo) + retorno.Sum(s => s.Acima)).ToString(),
                Aderencia = retorno.Sum(s => s.Aderencia)
            };
            return precoRetorno;
        }
        /// <summary>
        /// Pivots the presence rows into chart form. There is one category per distinct Produto and
        /// one series per distinct Titulo, and each series holds the Valor of that Titulo's rows.
        /// It also copies Total and AderenciaTotal from the first mapped row and sums the Qtde of
        /// "Falta" rows.
        /// </summary>
        public QualeMex.Graficos.TotalPresencaProdutoLojaDTO SelectPresencaProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            // The DataTable is kept because the chart pivot reads columns straight from its rows,
            // while the mapped list serves only the totals.
            var dtRetorno = ExecuteDataTable("SelectPresencaProdutoLoja", ListaParametros);
            var retorno = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.PresencaProdutoLojaDTO>(dtRetorno);
            var presencaRetorno = new QualeMex.Graficos.TotalPresencaProdutoLojaDTO();

            presencaRetorno.PresencaProdutoLoja = new QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO();
            presencaRetorno.PresencaProdutoLoja.series = new List<QualeMex.Graficos.SeriesGraficoColuna>();

            List<string> produto = new List<string>();

            // Collects distinct product names in the order they first appear, so the categories
            // follow the procedure's row order. For example, rows with Produto A, B, A give ["A",
            // "B"].
            foreach (System.Data.DataRow item in dtRetorno.Rows)
            {
                if (!produto.Contains(item["Produto"].ToString()))
                {
                    produto.Add(item["Produto"].ToString());
                }
            }

            presencaRetorno.PresencaProdutoLoja.categories = produto.ToArray();



            // Groups rows by Titulo to get each distinct series name once. The groups appear in
            // the order each title is first met. Only the key is used afterwards.
            var query = from b in dtRetorno.AsEnumerable()
                        group b by b.Field<string>("Titulo") into g
                        let count = g.Count()
                        select new
                        {
                            ChargeTag = g.Key,
                            count = count
                        };

            foreach (var linha in query)
            {
                QualeMex.Graficos.SeriesGraficoColuna grafico = new QualeMex.Graficos.SeriesGraficoColuna();
                // Takes the Valor of every row with this title, in row order. Position i in data
                // matches category i only when each title has exactly one row per product, in the
                // same product order. Field<decimal> throws if Valor is DBNull or not a decimal
                // column.
                var grupo = from myRow in dtRetorno.AsEnumerable().Where(b => b.Field<string>("TItulo") == linha.ChargeTag.ToString())
                            select myRow.Field<decimal>("Valor");

                grafico.name = linha.ChargeTag;
                grafico.data = grupo.ToArray();

                presencaRetorno.PresencaProdutoLoja.series.Add(grafico);
            }



            // These values come from the first mapped row alone, and an empty result gives 0
            // instead of failing on FirstOrDefault.
            presencaRetorno.Total = retorno.Count > 0 ? retorno.FirstOrDefault().Total : 0;
            presencaRetorno.Aderencia = retorno.Count > 0 ? retorno.FirstOrDefault().AderenciaTotal : 0;

            // Only rows whose Titulo is exactly "Falta" count towards Faltas, and the match is
            // case-sensitive.
            presencaRetorno.Faltas = retorno.Where(w => w.Titulo == "Falta").Sum(s => s.Qtde);


            return presencaRetorno;
        }
        /// <summary>
        /// Maps the space rows and derives the adherence and score fields from the rows flagged
        /// Correta == 1.
        /// </summary>
        public QualeMex.Graficos.TotalEspacoLojaDTO SelectEspacoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // IdFormulario is sent to this procedure under the name @IdQuestionario, not
            // @IdFormulario.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdQuestionario", IdFormulario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var retorno = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.EspacoLojaDTO>(ExecuteDataTable("SelectEspacoLoja", ListaParametros));
            var espacoRetorno = new QualeMex.Graficos.TotalEspacoLojaDTO();
            espacoRetorno.EspacoProdutoLoja = retorno;
            // These fields take the Aderencia of the first row with Correta == 1. When no row
            // has Correta == 1 they fall back to "0%", "0" and "text-danger".
            espacoRetorno.AderenciaPontos = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia.ToString() + "%" : "0%";
            // Pontos is "1" only when the first correct row's Aderencia is strictly above 86. So
            // 86 gives "0" and 87 gives "1". CorAderencia on the next line uses the same test to
            // choose between "text-success" and "text-danger".
            espacoRetorno.Pontos = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia > 86 ? "1" : "0" : "0";
            espacoRetorno.CorAderencia = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia > 86 ? "text-success" : "text-danger" : "text-danger";

            // Total and Aderencia sum over all correct rows, whereas AderenciaPontos and Pontos
            // look at the first correct row only. For example, two correct rows with Aderencia 40
            // and 50 give Aderencia 90, but AderenciaPontos is "40%".
            espacoRetorno.Total = retorno.Where(w => w.Correta == 1).Sum(s => s.Qtde);

            espacoRetorno.Aderencia = retorno.Where(w => w.Correta == 1).Sum(s => s.Aderencia);
            return espacoRetorno;
        }
        /// <summary>
        /// Same pattern as SelectEspacoLoja, but this procedure takes no form id. Its threshold is
        /// inclusive at 85, and its Aderencia is the first correct row's value instead of a sum.
        /// </summary>
        public QualeMex.Graficos.TotalPromocaoLojaDTO SelectPromocaoLoja(int IdEmpresa, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var retorno = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.PromocaoLojaDTO>(ExecuteDataTable("SelectPromocaoLoja", ListaParametros));
            var promocaoRetorno = new QualeMex.Graficos.TotalPromocaoLojaDTO();
            promocaoRetorno.PromocaoLoja = retorno;
            promocaoRetorno.AderenciaPontos = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia.ToString() + "%" : "0%";
            // With >= 85, an Aderencia of exactly 85 scores "1" and colours "text-success". The
            // three fields that depend on a correct row fall back to "0%", "0" and "text-danger"
            // when there is none.
            promocaoRetorno.Pontos = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia >= 85 ? "1" : "0" : "0";
            promocaoRetorno.CorAderencia = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia >= 85 ? "text-success" : "text-danger" : "text-danger";
            // Aderencia is 0 when no row has Correta == 1. Otherwise it is the first correct row's
            // value, so with rows 70 and 90 it is 70.
            promocaoRetorno.Aderencia = retorno.Any(w => w.Correta == 1) ? retorno.Where(w => w.Correta == 1).FirstOrDefault().Aderencia : 0;
            promocaoRetorno.Total = retorno.Where(w => w.Correta == 1).Sum(s => s.Qtde);
            return promocaoRetorno;
        }

        /// <summary>
        /// Builds two horizontal column charts from two procedures. AcordoPorProduto uses products
        /// as categories, and AcordoPorPonto uses PontoExtra values as categories. In both charts
        /// one series is built per Titulo, with Qtde as the data.
        /// </summary>
        public QualeMex.Graficos.AcordoBelbetixDTO SelectDashAcordoNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // The parameters sent are the company, the logged-in user, the role type, the three id
            // filters and the date range. The same list is then passed to both procedures.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario != null ? ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var dtRetorno = ExecuteDataTable("SelectDashAcordoPorProdutoNortalor", ListaParametros);
            var retorno = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.RetornoDashAcordoNortalor>(dtRetorno);
            var acordoRetorno = new QualeMex.Graficos.AcordoBelbetixDTO();
            acordoRetorno.AcordoPorProduto = new QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO();
            acordoRetorno.AcordoPorProduto.series = new List<QualeMex.Graficos.SeriesGraficoColuna>();

            List<string> produto = new List<string>();

            // Distinct product names become the categories of the first chart, in the order each
            // first appears in the rows.
            foreach (System.Data.DataRow item in dtRetorno.Rows)
            {
                if (!produto.Contains(item["Produto"].ToString()))
                {
                    produto.Add(item["Produto"].ToString());
                }
            }

            acordoRetorno.AcordoPorProduto.categories = produto.ToArray();

            // One group per distinct Titulo, in first-seen order. Each group becomes one series of
            // the product chart.
            var query = from b in dtRetorno.AsEnumerable()
                        group b by b.Field<string>("Titulo") into g
                        let count = g.Count()
                        select new
                        {
                            ChargeTag = g.Key,
                            count = count
                        };

            foreach (var linha in query)
            {
                QualeMex.Graficos.SeriesGraficoColuna grafico = new QualeMex.Graficos.SeriesGraficoColuna();
                // Series values come from the Qtde column, read as a decimal. They line up with
                // the product categories only when each title has one row per product, in the same
                // order.
                var grupo = from myRow in dtRetorno.AsEnumerable().Where(b => b.Field<string>("TItulo") == linha.ChargeTag.ToString())
                            select myRow.Field<decimal>("Qtde");

                grafico.name = linha.ChargeTag;
                grafico.data = grupo.ToArray();

                acordoRetorno.AcordoPorProduto.series.Add(grafico);
            }

            // The second procedure receives the same ListaParametros instance as the first, so
            // both charts are filtered by the same company, user, role, ids and dates.
            var dtRetornoPonto = ExecuteDataTable("SelectDashAcordoPorPontoExtraNortalor", ListaParametros);
            var retornoPonto = ZenraVel.Funcoes.Geral.ToList<QualeMex.Graficos.RetornoDashAcordoNortalor>(dtRetornoPonto);


            acordoRetorno.AcordoPorPonto = new QualeMex.Graficos.RetornoGraficoColunaDeitadoDTO();
            acordoRetorno.AcordoPorPonto.series = new List<QualeMex.Graficos.SeriesGraficoColuna>();

            List<string> pontoExtra = new List<string>();

            // PontoExtra values are collected in first-seen order and used as the categories of
            // the second chart.
            foreach (System.Data.DataRow item in dtRetornoPonto.Rows)
            {
                if (!pontoExtra.Contains(item["PontoExtra"].ToString()))
                {
                    pontoExtra.Add(item["PontoExtra"].ToString());
                }
            }

            acordoRetorno.AcordoPorPonto.categories = pontoExtra.ToArray();

            // Titles are regrouped from the second table. Its series can therefore differ from the
            // product chart's if the two procedures return different Titulo values.
            var queryPonto = from b in dtRetornoPonto.AsEnumerable()
                             group b by b.Field<string>("Titulo") into g
                             let count = g.Count()
                             select new
                             {
                                 ChargeTag = g.Key,
                                 count = count
                             };

            foreach (var linha in queryPonto)
            {
                QualeMex.Graficos.SeriesGraficoColuna grafico = new QualeMex.Graficos.SeriesGraficoColuna();
                // Each series takes the Qtde of its title's rows in the second table, in row
                // order. Positions line up with the PontoExtra categories under the same
                // one-row-per-category condition.
                var grupo = from myRow in dtRetornoPonto.AsEnumerable().Where(b => b.Field<string>("TItulo") == linha.ChargeTag.ToString())
                            select myRow.Field<decimal>("Qtde");

                grafico.name = linha.ChargeTag;
                grafico.data = grupo.ToArray();

                acordoRetorno.AcordoPorPonto.series.Add(grafico);
            }
            return acordoRetorno;
        }
    }
}
