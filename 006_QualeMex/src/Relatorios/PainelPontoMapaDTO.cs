/*
 * Holds one map point with name, image, time, address and type texts, and Latitude and Longitude
 * as double, unlike CheckInPDVDTO, which keeps coordinates as strings.
 */
namespace QualeMex.Relatorios
{
	#region PainelPontoMapaDTO
	public class PainelPontoMapaDTO
	{
        #region Propriedades
        public string Nome { get; set; }
        public string Imagem { get; set; }
        public string Hora { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string TipoApontamento { get; set; }
        public string TipoLocalIntermediario { get; set; }
        public string Tipo { get; set; }
        public string Endereco { get; set; }
        #endregion Propriedades
    }
    #endregion PainelPontoMapaDTO
}
