/*
 * Per-user detail record with four Data and Hora pairs, totals held as strings, and approval
 * fields.
 */
using QualeMex.Usuarios;

namespace QualeMex.Relatorios
{
    public class RelatorioEspelhoEdicaoPontoDetalheDTO
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public string GUID { get; set; }

        /// <summary>
        /// IdTipoStatusAprovacao is a plain int, but the two displacement ids are int? and stay
        /// null when nothing is assigned.
        /// </summary>
        public int IdTipoStatusAprovacao { get; set; }
        public int? IdTipoDeslocamentoAprovacao { get; set; }
        public string ObservacaoAprovacao { get; set; }
        public int? IdDeslocamento { get; set; }

        /// <summary>
        /// Each event splits its date and its hour into separate strings, so building a full
        /// timestamp needs both parts of the pair, for example DataChegada with HoraChegada.
        /// </summary>
        public string DataChegada { get; set; }
        public string HoraChegada { get; set; }
        public string DataSaidaAlmoco { get; set; }
        public string HoraSaidaAlmoco { get; set; }
        public string DataVoltaAlmoco { get; set; }
        public string HoraVoltaAlmoco { get; set; }
        public string DataSaida { get; set; }
        public string HoraSaida { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string HorasExtras { get; set; }
        public string Data { get; set; }
        public string CargaHoraria { get; set; }
        public string HorasSaldo { get; set; }
        public string GUIDReferencia { get; set; }
    }
}
