/*
 * A flattened class session in which every field carries CampoApp: class name, court, teacher,
 * category and weekday as text next to their ids, with the times and the lesson date also as text.
 * It packs into one object what GradeAulaDTO and CadastroTurmaDTO spread over linked objects.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class TurmaAppDTO : Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public int IdAgendaSports { get; set; }

        [CampoApp]
        public int IdQuadra { get; set; }

        [CampoApp]
        public string Professor { get; set; }

        [CampoApp]
        public string Quadra { get; set; }

        [CampoApp]
        public int IdCategoriaTurma { get; set; }

        [CampoApp]
        public string HoraInicio { get; set; }

        [CampoApp]
        public string HoraTermino { get; set; }

        [CampoApp]
        public string DiaSemana { get; set; }

        [CampoApp]
        public string CategoriaTurma { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string DataAula { get; set; }
    }
}
