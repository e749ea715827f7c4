/*
 * Summarises a subordinate's clock-in day. It holds the arrival, lunch-out, lunch-back and
 * departure times as strings, plus the month's scheduled hours, hours worked, balance, image and
 * branch. Each of the four times has a matching Flag bool, and every property carries CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class ApontamentoSubordinadosDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string HoraChegada { get; set; }
        [CampoApp]
        public string HoraSaidaAlmoco { get; set; }
        [CampoApp]
        public string HoraVoltaAlmoco { get; set; }
        [CampoApp]
        public string HoraSaida { get; set; }
        /// <summary>
        /// The month totals and the balance are strings, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        [CampoApp]
        public string CargaHorariaMes { get; set; }
        [CampoApp]        
        public string HorasTrabalhadasMes { get; set; }
        [CampoApp]
        public string SaldoMes { get; set; }
        [CampoApp]
        public string ImagemUsuario { get; set; }
        [CampoApp]
        public int IdFilial { get; set; }
        [CampoApp]
        public string Filial { get; set; }
        /// <summary>
        /// The four Flag fields default to false. This type does not tie each flag's value to its
        /// time string; the producer sets both.
        /// </summary>
        [CampoApp]
        public bool FlagHoraChegada { get; set; }
        [CampoApp]
        public bool FlagHoraSaidaAlmoco { get; set; }
        [CampoApp]
        public bool FlagHoraVoltaAlmoco { get; set; }
        [CampoApp]
        public bool FlagHoraSaida { get; set; }
    }
}
