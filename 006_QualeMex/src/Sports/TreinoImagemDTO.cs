/*
 * One training image linked by IdTreino; the GUID string is its only property without CampoApp.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class TreinoImagemDTO : BaseDTO
    {
        [CampoApp]
        public int IdTreino { get; set; }
        [CampoApp]
        public string Imagem { get; set; }


        public string GUID { get; set; }
    }
}
