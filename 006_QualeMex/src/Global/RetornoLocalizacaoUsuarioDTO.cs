/*
 * Holds one user position with every field of LocalizacaoUsuarioDetalheDTO, though it does not
 * inherit from it. It adds company, returned-JSON, evaluation, client, feature and location-type
 * ids, plus altitude, role, phone number, elapsed time and a GPS flag. The evaluation, client,
 * feature and location-type ids are nullable, and the client, feature and location-type texts sit
 * beside them as strings.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Position of a user sent by the app or read back for the map.
    /// </summary>
    public class RetornoLocalizacaoUsuarioDTO
    {
        [CampoApp]
        public int? IdAvaliacao { get; set; }
        [CampoApp]
        public int? IdCliente { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public int? IdTipoFuncionalidade { get; set; }
        [CampoApp]
        public int? IdTipoLocalizacao { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        /// <summary>
        /// Altitude is text, while Latitude and Longitude are doubles, so only the latter two can
        /// be compared numerically without parsing.
        /// </summary>
        [CampoApp]
        public string Altitude { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        [CampoApp]
        public string Data { get; set; }
        /// <summary>
        /// A plain bool, so a missing value reads as false rather than unknown.
        /// </summary>
        [CampoApp]
        public bool GPS { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string ImeiPrimario { get; set; }
        [CampoApp]
        public string ImeiSecundario { get; set; }
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string NomeEquipamento { get; set; }
        [CampoApp]
        public string NumeroTelefone { get; set; }
        [CampoApp]
        public string Precisao { get; set; }
        [CampoApp]
        public string StatusBateria { get; set; }
        [CampoApp]
        public string StatusRede { get; set; }
        [CampoApp]
        public string Tempo { get; set; }
        [CampoApp]
        public string TipoFuncionalidade { get; set; }
        [CampoApp]
        public string TipoLocalizacao { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Velocidade { get; set; }
    }
}
