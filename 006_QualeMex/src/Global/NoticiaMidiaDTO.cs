/*
 * Links a noticia to a media item by their ids, both marked [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class NoticiaMidiaDTO : BaseDTO
    {
        [CampoApp]
        public int IdNoticia { get; set; }
        [CampoApp]
        public int IdMidia { get; set; }
    }
}
