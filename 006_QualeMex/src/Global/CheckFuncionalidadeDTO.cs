/*
 * Check-in and check-out record on BaseDTO: company, client and user ids, then paired In/Out
 * values for coordinates, timestamp strings, battery, network and location status, plus app
 * version and GUID, all marked [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class CheckFuncionalidadeDTO : BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public double LatitudeIn { get; set; }
        [CampoApp]
        public double LongitudeIn { get; set; }
        /// <summary>
        /// Non-nullable doubles, so a record with no check-out yet still holds 0 here.
        /// </summary>
        [CampoApp]
        public double LatitudeOut { get; set; }
        [CampoApp]
        public double LongitudeOut { get; set; }
        [CampoApp]
        public string CheckIn { get; set; }
        [CampoApp]
        public string CheckOut { get; set; }
        [CampoApp]
        public string BateriaIn { get; set; }
        [CampoApp]
        public string BateriaOut { get; set; }
        [CampoApp]
        public string RedeIn { get; set; }
        [CampoApp]
        public string RedeOut { get; set; }
        /// <summary>
        /// Nullable, so either side's location status can be absent without a sentinel value.
        /// </summary>
        [CampoApp]
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        [CampoApp]
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        [CampoApp]
        public string VersaoApp { get; set; }
        [CampoApp]
        public string GUID { get; set; }
    }
}
