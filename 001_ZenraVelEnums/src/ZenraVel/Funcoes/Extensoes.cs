using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;

namespace ZenraVel.Funcoes
{
    /// <summary>
    /// Extension forms of the Geral helpers (tabela.ToList&lt;T&gt;(), ids.ConvertIntArrayToString(),
    /// texto.RemoveAcento()) and the chart label helper ChargeTag.
    /// </summary>
    public static class Extensoes
    {
        public static List<T> ToList<T>(this DataTable tabela)
        {
            return Geral.ToList<T>(tabela);
        }

        public static List<string> ToList(this DataTable tabela)
        {
            return Geral.ToList(tabela);
        }

        public static string ConvertIntArrayToString(this IEnumerable<int> ids)
        {
            return Geral.ConvertIntArrayToString(ids);
        }

        public static string RemoveAcento(this string texto)
        {
            return Geral.RemoveAcento(texto);
        }

        /// <summary>
        /// Label for a chart series: the text with any markup tags removed, HTML entities decoded
        /// and the ends trimmed. Plain text comes back unchanged; null stays null.
        /// </summary>
        public static string ChargeTag(this string texto)
        {
            if (texto == null)
            {
                return null;
            }
            string semTags = Regex.Replace(texto, "<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(semTags).Trim();
        }
    }
}
