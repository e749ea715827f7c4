/*
 * Carries the same four fields as TabsMidiaDTO plus an Id that tells tab types apart, all five
 * marked CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class TipoTabMidiaDTO
    {
        [CampoApp]
        public int Id { get; set; }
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
