using System;
using System.Data;
using System.Linq;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>The rows of a report's first table, each as the given columns' text joined by spaces.</summary>
    public static class Tabela
    {
        public static string[] Linhas(DataTable tabela, params string[] colunas)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => string.Join(" ", colunas.Select(c => Convert.ToString(r[c])))).ToArray();
        }

        public static string[] Linhas(DataSet ds, params string[] colunas)
        {
            return Linhas(ds.Tables[0], colunas);
        }
    }
}
