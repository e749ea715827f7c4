/*
 * Names a media tab by its origin and media type ids and a sub-feature id, all marked CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{ 
    public class TabsMidiaDTO
    {
        [CampoApp]
        public int IdTipoMidiaOrigem { get; set; }
        [CampoApp]
        public int IdTipoMidia { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public int IdSubFuncionalidade { get; set; }
    }
}
