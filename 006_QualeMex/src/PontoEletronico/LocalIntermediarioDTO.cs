/*
 * Describes one point recorded inside a deslocamento. It holds its own GUID and the parent's
 * GUIDDeslocamento, a date and hour, position, battery, network and device data, punch type, local
 * type, status, observation and colour. The device and position fields have no CampoApp marker,
 * and neither do IdDeslocamento, IdStatusLocalIntermediario, HoraEditada or NomeUsuario.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class LocalIntermediarioDTO : BaseDTO
    {
        /// <summary>
        /// IdDeslocamento and GUIDDeslocamento both refer to the parent. Keeping them consistent is
        /// left to the code that fills this object.
        /// </summary>
        public int IdDeslocamento { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string GUIDDeslocamento { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Hora { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        [CampoApp]
        public int IdTipoApontamento { get; set; }
        [CampoApp]
        public string TipoApontamento { get; set; }
        [CampoApp]
        public int IdTipoLocalIntermediario { get; set; }
        [CampoApp]
        public string TipoLocalIntermediario { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        public int IdStatusLocalIntermediario { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        /// <summary>
        /// HoraEditada is a separate string beside Hora, and nothing in this type links the two.
        /// </summary>
        public string HoraEditada { get; set; }
        public string NomeUsuario { get; set; }
    }
}
