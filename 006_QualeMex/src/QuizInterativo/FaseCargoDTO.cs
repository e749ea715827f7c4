/*
 * Links a phase to a position by id and carries the CargoDTO. Only IdFase is left without
 * CampoApp.
 */
using QualeMex.Base;
using QualeMex.Cargos;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class FaseCargoDTO : BaseDTO
    {
        public int IdFase { get; set; }

        [CampoApp]
        public int IdCargo { get; set; }

        [CampoApp]
        public CargoDTO Cargo { get; set; }
    }
}
