using System.Collections.Generic;
using System.Data;

namespace ZenraVel.Funcoes
{
    /// <summary>
    /// Extension forms of the Geral helpers: tabela.ToList&lt;T&gt;() and ids.ConvertIntArrayToString().
    /// </summary>
    public static class Extensoes
    {
        public static List<T> ToList<T>(this DataTable tabela)
        {
            return Geral.ToList<T>(tabela);
        }

        public static string ConvertIntArrayToString(this IEnumerable<int> ids)
        {
            return Geral.ConvertIntArrayToString(ids);
        }
    }
}
