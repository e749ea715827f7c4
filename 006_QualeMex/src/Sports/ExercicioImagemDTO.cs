/*
 * Holds the same three CampoApp fields as ExercicioImagemAppDTO and is the element type of both
 * image lists in ExercicioDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ExercicioImagemDTO : BaseDTO
    {      
        [CampoApp]
        public int IdExercicio { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
    }
}
