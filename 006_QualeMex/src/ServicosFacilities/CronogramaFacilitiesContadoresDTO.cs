/*
 * Counts schedule tasks by status: total, pending, done, done late, not done, done with deviation
 * and justified. Nothing here checks that the parts add up to Total.
 */
using ZenraVel.Atributos;

namespace QualeMex.ServicosFacilities
{
    public class CronogramaFacilitiesContadoresDTO
    {
        public int Total { get; set; }
        public int Pendente { get; set; }
        public int Realizado { get; set; }
        public int RealizadoComAtraso { get; set; }
        public int NaoRealizado { get; set; }
        public int RealizadoComDesvio { get; set; }

        public int Justificado { get; set; }
    }
}
