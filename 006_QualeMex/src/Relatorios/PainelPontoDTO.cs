/*
 * Record of one entry with a Nome, an Imagem and a Hora. It stores location twice: as GPS text and
 * as Latitude and Longitude doubles, each 0 when unset.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class PainelPontoDTO
    {
        public string Nome { get; set; }
        public string Imagem { get; set; }
        public string Hora { get; set; }
        public string TipoApontamento { get; set; }
        public string TipoLocalIntermediario { get; set; }
        public string GPS { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Endereco { get; set; }
    }
}
