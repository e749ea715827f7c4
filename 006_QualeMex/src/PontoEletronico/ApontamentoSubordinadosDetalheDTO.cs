/*
 * Holds one subordinate's clock record for a single day. Each of the four punches is split into a
 * date string and an hour string, alongside hours worked, schedule, balance, percentage figures
 * with their colours, and approval fields. Only the hour strings are marked with CampoApp; the
 * Data companions DataChegada, DataSaidaAlmoco, DataVoltaAlmoco and DataSaida are not.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class ApontamentoSubordinadosDetalheDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        /// <summary>
        /// IdDeslocamento is nullable, so null is kept as a separate state from id 0.
        /// </summary>
        [CampoApp]
        public int? IdDeslocamento { get; set; }
        public string DataChegada { get; set; }
        [CampoApp]
        public string HoraChegada { get; set; }
        public string DataSaidaAlmoco { get; set; }
        [CampoApp]
        public string HoraSaidaAlmoco { get; set; }
        public string DataVoltaAlmoco { get; set; }
        [CampoApp]
        public string HoraVoltaAlmoco { get; set; }
        public string DataSaida { get; set; }
        [CampoApp]
        public string HoraSaida { get; set; }
        [CampoApp]
        public string HorasTrabalhadas { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string CargaHoraria { get; set; }
        [CampoApp]
        public string HorasSaldo { get; set; }
        /// <summary>
        /// Each percentage string is paired with a Cor string of the same name, for both the worked
        /// and the excess figures.
        /// </summary>
        [CampoApp]
        public string PorcentagemHorasTrabalhadas { get; set; }
        [CampoApp]
        public string CorPorcentagemHorasTrabalhadas { get; set; }
        [CampoApp]
        public string PorcentagemExcedenteHorasTrabalhadas { get; set; }
        [CampoApp]
        public string CorPorcentagemExcedenteHorasTrabalhadas { get; set; }
        /// <summary>
        /// This status id is non-nullable, so an unset value reads as 0. By contrast,
        /// IdTipoDeslocamentoAprovacao below can be null.
        /// </summary>
        [CampoApp]
        public int IdTipoStatusAprovacao { get; set; }
        [CampoApp]
        public int? IdTipoDeslocamentoAprovacao { get; set; }
        [CampoApp]
        public string ObservacaoAprovacao { get; set; }
    }
}
