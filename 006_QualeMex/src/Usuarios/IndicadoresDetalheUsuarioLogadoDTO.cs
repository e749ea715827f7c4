/*
 * Holds one label, description and value triple, all strings marked CampoApp; lists of it sit
 * inside IndicadoresUsuarioLogadoDTO.
 */
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class IndicadoresDetalheUsuarioLogadoDTO
    {
        [CampoApp]
        public string LabelIndicador { get; set; }
        [CampoApp]
        public string DescricaoIndicador { get; set; }
        [CampoApp]
        public string ValorIndicador { get; set; }
    }
}
