/*
 * One methodology image linked by IdMetodologia; the GUID string is its only property without
 * CampoApp.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class MetodologiaImagemDTO : BaseDTO
    {
        [CampoApp]
        public int IdMetodologia { get; set; }

        [CampoApp]
        public string Imagem { get; set; }

        public string GUID { get; set; }

    }
}
