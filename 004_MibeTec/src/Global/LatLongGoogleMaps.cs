/*
 * Turns an address's street, number, district, city and state into latitude and longitude through
 * the Google Geocoding JSON API. SelectLatLong builds the request URL and calls HttpGet, which
 * performs a blocking GET and returns the trimmed body. The JSON results are then read into a
 * LatLongGoogleMapsDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    public class LatLongGoogleMaps : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Errors raised by GetResponse, such as network or HTTP failures, are not caught here and
        /// reach the caller.
        /// </summary>
        public static string HttpGet(string URI)
        {
            WebRequest req = WebRequest.Create(URI);
            using (WebResponse resp = req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                return sr.ReadToEnd().Trim();
        }

        public static Retorno<LatLongGoogleMapsDTO> SelectLatLong(string Rua, string Numero, string Bairro, string Cidade, string UF)
        {
            var retorno = new Retorno<LatLongGoogleMapsDTO>();
            // The base URL comes from the URLBaseGoogleGeocode app setting when present. The five
            // placeholders receive the trimmed parts, with null or empty parts becoming empty
            // text. For example, Rua " A ", Numero "10", empty Bairro, Cidade "C" and UF "SP" give
            // ?address=A,10,+,+C,+SP.
            string apiUrl = (System.Configuration.ConfigurationManager.AppSettings["URLBaseGoogleGeocode"] ?? "https://maps.googleapis.com/maps/api/geocode/json") + "?address={0},{1},+{2},+{3},+{4}&key=YOUR_GOOGLE_MAPS_API_KEY";
            string strRua = "";

            if (!string.IsNullOrEmpty(Rua))
            {
                strRua = Rua.Trim();
            }

            string strNumero = "";

            if (!string.IsNullOrEmpty(Numero))
            {
                strNumero = Numero.Trim();
            }

            string strBairro = "";

            if (!string.IsNullOrEmpty(Bairro))
            {
                strBairro = Bairro.Trim();
            }

            string strCidade = "";

            if (!string.IsNullOrEmpty(Cidade))
            {
                strCidade = Cidade.Trim();
            }

            string strUF = "";

            if (!string.IsNullOrEmpty(UF))
            {
                strUF = UF.Trim();
            }

            string URI = string.Format(apiUrl, strRua, strNumero, strBairro, strCidade, strUF);

            // The request and the JSON parse sit outside the try below, so their exceptions
            // propagate to the caller.
            string _result = HttpGet(URI);
            JObject result = JObject.Parse(_result);

            IList<JToken> results = result["results"].Children().ToList();
            // Each result overwrites Data, so the last parseable one wins. An empty results array
            // leaves Data unset and Sucesso untouched. A failing result sets Sucesso false, and a
            // later result that parses does not reset it.
            foreach (JToken googleMapResult in results)
            {
                try
                {
                    string googleLat = (string)googleMapResult["geometry"]["location"]["lat"];
                    string googleLng = (string)googleMapResult["geometry"]["location"]["lng"];
                    retorno.Data = new LatLongGoogleMapsDTO
                    {
                        Latitude = Convert.ToDouble(googleLat, System.Globalization.CultureInfo.InvariantCulture),
                        Longitude = Convert.ToDouble(googleLng, System.Globalization.CultureInfo.InvariantCulture)
                    };
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Não foi possível obter a geolocalização";
                }
            }
            return retorno;
        }
    }
}
