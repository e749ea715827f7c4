/*
 * Holds a client segment with its company id, code, description and name, all four marked
 * [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Client segment.
    /// </summary>
    public class SegmentoDTO : BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Nome { get; set; }
    }
}
