/*
 * Record whose five properties all carry CampoApp. Real and Peso are strings while Total is an
 * int, so combining them needs parsing first.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class CalculoMetaSinteticoDTO
    {
        [CampoApp]
        public string TipoIndicador { get; set; }
        [CampoApp]
        public string IdTipoIndicador { get; set; }
        [CampoApp]
        public string Real { get; set; }
        [CampoApp]
        public string Peso { get; set; }
        [CampoApp]
        public int Total { get; set; }
    }
}
