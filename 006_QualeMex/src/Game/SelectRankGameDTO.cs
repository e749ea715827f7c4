/*
 * Holds one ranking line, with its rank type, a name, the current-month value and the accumulated
 * value.
 */
namespace QualeMex.Game
{
    public class SelectRankGameDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public string TipoRank { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public string Nome { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public decimal MesAtual { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public decimal Acumulado { get; set; }
    }
}
