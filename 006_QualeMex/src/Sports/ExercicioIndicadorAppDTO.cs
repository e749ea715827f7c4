/*
 * Pairs an exercise id with an indicator name and its description, all three marked CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ExercicioIndicadorAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdExercicio { get; set; }
        [CampoApp]
        public string Indicador { get; set; }
        [CampoApp]
        public string Descricao { get; set; }       
    }
}
