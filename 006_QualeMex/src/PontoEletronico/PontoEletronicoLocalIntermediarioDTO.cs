/*
 * Holds one point of a day's detail: id, hour, punch-type and local-type ids, type and status
 * text, image, battery and network state, and coordinates.
 */
namespace QualeMex.PontoEletronico
{
    public class PontoEletronicoLocalIntermediarioDTO
    {
        public int Id { get; set; }
        public string Hora { get; set; }
        public int IdTipoApontamento { get; set; }
        public int IdTipoLocalIntermediario { get; set; }
        public string Tipo { get; set; }
        public string StatusDetalhe { get; set; }
        public string Imagem { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        /// <summary>
        /// Coordinates are decimal here but double in LocalIntermediarioDTO. Copying between the
        /// two needs an explicit C# conversion in either direction.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
