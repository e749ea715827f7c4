using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ZenraVel.Funcoes
{
    /// <summary>
    /// Shared helpers used by the repositories and the business classes: turning the tables that
    /// the stored procedures return into lists, joining id arrays into the text parameters the
    /// procedures split, and small text, geographic and token helpers.
    /// </summary>
    public static class Geral
    {
        #region Listas

        /// <summary>
        /// Builds one T per row. Each column fills the public settable property of the same name
        /// (case ignored); columns with no property and properties with no column are skipped,
        /// and DBNull leaves the property at its default.
        /// </summary>
        public static List<T> ToList<T>(DataTable tabela)
        {
            var lista = new List<T>();
            if (tabela == null)
            {
                return lista;
            }

            // A plain value (bool, int, string …) is read from each row's first column.
            if (typeof(T).IsPrimitive || typeof(T) == typeof(string) || typeof(T) == typeof(decimal))
            {
                foreach (DataRow linha in tabela.Rows)
                    lista.Add(linha[0] == DBNull.Value ? default(T) : (T)ConverterValor(linha[0], typeof(T)));
                return lista;
            }

            var propriedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToList();

            var mapa = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn coluna in tabela.Columns)
            {
                var propriedade = propriedades.FirstOrDefault(p => p.Name == coluna.ColumnName)
                    ?? propriedades.FirstOrDefault(p => string.Equals(p.Name, coluna.ColumnName, StringComparison.OrdinalIgnoreCase));
                if (propriedade != null)
                {
                    mapa.Add(new KeyValuePair<DataColumn, PropertyInfo>(coluna, propriedade));
                }
            }

            foreach (DataRow linha in tabela.Rows)
            {
                T item = Activator.CreateInstance<T>();
                foreach (var par in mapa)
                {
                    object valor = linha[par.Key];
                    if (valor == null || valor == DBNull.Value)
                    {
                        continue;
                    }
                    par.Value.SetValue(item, ConverterValor(valor, par.Value.PropertyType), null);
                }
                lista.Add(item);
            }

            return lista;
        }

        /// <summary>
        /// One string per row: the row's first column as text (DBNull gives null), for procedures
        /// that return a single value or a single column.
        /// </summary>
        public static List<string> ToList(DataTable tabela)
        {
            var lista = new List<string>();
            if (tabela == null || tabela.Columns.Count == 0)
            {
                return lista;
            }
            foreach (DataRow linha in tabela.Rows)
            {
                object valor = linha[0];
                lista.Add(valor == null || valor == DBNull.Value ? null : Convert.ToString(valor));
            }
            return lista;
        }

        /// <summary>
        /// Converts a column value to the property type, unwrapping nullable types. Enums take the
        /// number or the name, Guid and TimeSpan their usual text forms; text is formatted and
        /// parsed with the current culture.
        /// </summary>
        private static object ConverterValor(object valor, Type tipo)
        {
            Type destino = Nullable.GetUnderlyingType(tipo) ?? tipo;

            if (destino.IsInstanceOfType(valor))
            {
                return valor;
            }
            if (destino.IsEnum)
            {
                return valor is string ? Enum.Parse(destino, (string)valor, true) : Enum.ToObject(destino, Convert.ToInt64(valor));
            }
            if (destino == typeof(Guid))
            {
                return valor is byte[] ? new Guid((byte[])valor) : Guid.Parse(valor.ToString());
            }
            if (destino == typeof(TimeSpan))
            {
                return valor is DateTime ? ((DateTime)valor).TimeOfDay : TimeSpan.Parse(valor.ToString(), CultureInfo.InvariantCulture);
            }
            if (destino == typeof(string))
            {
                return Convert.ToString(valor);
            }
            if (destino == typeof(bool) && valor is string)
            {
                string texto = ((string)valor).Trim();
                return texto == "1" || texto.Equals("true", StringComparison.OrdinalIgnoreCase) || texto.Equals("S", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ChangeType(valor, destino);
        }

        /// <summary>
        /// Joins the ids with commas ("1,2,3"), the form the stored procedures split.
        /// </summary>
        public static string ConvertIntArrayToString(IEnumerable<int> ids)
        {
            if (ids == null)
            {
                return null;
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// Joins the texts with commas, the same form as ConvertIntArrayToString.
        /// </summary>
        public static string ConvertStringArrayToString(IEnumerable<string> valores)
        {
            if (valores == null)
            {
                return null;
            }
            return string.Join(",", valores);
        }

        #endregion
        #region Texto

        /// <summary>
        /// Removes accents (á → a, ç → c …) so that searches match with or without them. Null
        /// gives an empty string.
        /// </summary>
        public static string RemoveAcento(string texto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return string.Empty;
            }

            string decomposto = texto.Normalize(NormalizationForm.FormD);
            var resultado = new StringBuilder(decomposto.Length);
            foreach (char c in decomposto)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    resultado.Append(c);
                }
            }
            return resultado.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Text of the member's [Description] attribute, or the member name when it has none.
        /// </summary>
        public static string GetDescription(Enum valor)
        {
            if (valor == null)
            {
                return null;
            }
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            if (campo == null)
            {
                return valor.ToString();
            }
            var atributo = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));
            return atributo != null ? atributo.Description : valor.ToString();
        }

        private static readonly Random _aleatorio = new Random();

        /// <summary>
        /// Four random digits (1000 to 9999). Two of them joined still fit an Int32.
        /// </summary>
        public static string GeraSequenciaNumerica()
        {
            lock (_aleatorio)
            {
                return _aleatorio.Next(1000, 10000).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// HMAC-SHA256 signature of the text with the given secret key, as lowercase hex.
        /// </summary>
        public static string CreateToken(string mensagem, string chave)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(chave ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(mensagem ?? string.Empty));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        #endregion
        #region Geografia

        /// <summary>
        /// Distance in metres between two points (haversine formula, mean earth radius), rounded
        /// to two decimals.
        /// </summary>
        public static decimal CalcularDistancia(double latitudeOrigem, double longitudeOrigem, double latitudeDestino, double longitudeDestino)
        {
            const double raioTerra = 6371000d;
            double dLat = ParaRadianos(latitudeDestino - latitudeOrigem);
            double dLon = ParaRadianos(longitudeDestino - longitudeOrigem);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(ParaRadianos(latitudeOrigem)) * Math.Cos(ParaRadianos(latitudeDestino)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return Math.Round((decimal)(raioTerra * c), 2);
        }

        private static double ParaRadianos(double graus)
        {
            return graus * Math.PI / 180d;
        }

        /// <summary>
        /// Address of the point through the Google reverse geocoding JSON service (the first
        /// result's formatted_address). A failed or timed-out lookup (10 s) gives an empty string,
        /// so one bad row does not stop a listing.
        /// </summary>
        public static string GetAdressByLatLong(double latitude, double longitude)
        {
            string apiUrl = (System.Configuration.ConfigurationManager.AppSettings["URLBaseGoogleGeocode"] ?? "https://maps.googleapis.com/maps/api/geocode/json") + "?latlng={0},{1}&key=YOUR_GOOGLE_MAPS_API_KEY";
            try
            {
                string uri = string.Format(CultureInfo.InvariantCulture, apiUrl, latitude, longitude);
                WebRequest req = WebRequest.Create(uri);
                // One lookup runs per listed row, so a slow service must not hold the listing long.
                req.Timeout = 10000;
                using (WebResponse resp = req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    JObject result = JObject.Parse(sr.ReadToEnd().Trim());
                    JToken primeiro = result["results"] == null ? null : result["results"].FirstOrDefault();
                    return primeiro == null ? string.Empty : (string)primeiro["formatted_address"] ?? string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
