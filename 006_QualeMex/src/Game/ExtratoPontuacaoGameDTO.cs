/*
 * Pairs a name with an accumulated decimal score; unlike most game DTOs, it does not inherit
 * BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Game
{
    public class ExtratoPontuacaoGameDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public string Nome { get; set; }

        [ZenraVel.Atributos.CampoApp]
        public decimal Acumulado { get; set; }
    }
}
