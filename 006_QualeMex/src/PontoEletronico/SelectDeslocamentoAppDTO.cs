/*
 * Holds a flat row that places a deslocamento's fields (Id, arrival, departure, reference date,
 * GUID) beside one intermediate point's fields (IdLocalIntermediario, date, hour,
 * GUIDDeslocamento, punch and local types, status, observation, colour). It has no attributes and
 * no base class.
 */
namespace QualeMex.PontoEletronico
{
    public class SelectDeslocamentoAppDTO
    {
        public int Id { get; set; }
        public int IdLocalIntermediario { get; set; }
        public string DataChegada { get; set; }
        public string HoraChegada { get; set; }
        public string DataSaida { get; set; }
        public string HoraSaida { get; set; }
        public string DataIntermediario { get; set; }
        public string HoraIntermediario { get; set; }
        public string DataReferencia { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// GUID and GUIDDeslocamento are two separate strings, and this type does not check that
        /// they agree.
        /// </summary>
        public string GUIDDeslocamento { get; set; }
        public int IdTipoApontamento { get; set; }
        public int IdStatusLocalIntermediario { get; set; }
        public string Observacao { get; set; }
        public string Cor { get; set; }
        /// <summary>
        /// Ativo defaults to false when the producer does not set it.
        /// </summary>
        public bool Ativo { get; set; }
        public string TipoApontamento { get; set; }
        public int IdTipoLocalIntermediario { get; set; }
        public string TipoLocalIntermediario { get; set; }
    }
}
