/*
 * Holds one recorded position of a user. Latitude and longitude are doubles, while accuracy,
 * speed, battery, network and location type are strings. It has no BaseDTO base, and the file has
 * no using directives, so every attribute is written with the full ZenraVel.Atributos namespace.
 */
namespace QualeMex.Global
{
    /// <summary>
    /// One recorded position of a user.
    /// </summary>
    public class LocalizacaoUsuarioDetalheDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Cliente { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Cor { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Data { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Imagem { get; set; }
        /// <summary>
        /// The primary and secondary IMEI are kept as text, like the device name, so their digits
        /// are stored exactly as received.
        /// </summary>
        [ZenraVel.Atributos.CampoApp]
        public string ImeiPrimario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string ImeiSecundario { get; set; }
        /// <summary>
        /// Only the two coordinates are numeric; Precisao and Velocidade are strings, so any
        /// arithmetic on them needs parsing first.
        /// </summary>
        [ZenraVel.Atributos.CampoApp]
        public double Latitude { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public double Longitude { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string NomeEquipamento { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Precisao { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string StatusBateria { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string StatusRede { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string TipoFuncionalidade { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string TipoLocalizacao { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Usuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Velocidade { get; set; }
    }
}
