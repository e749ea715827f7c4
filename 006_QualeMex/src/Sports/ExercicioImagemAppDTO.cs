/*
 * One exercise image as sent to the app: the owning exercise id, a GUID string and the image
 * string, all marked CampoApp.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ExercicioImagemAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdExercicio { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
    }
}
