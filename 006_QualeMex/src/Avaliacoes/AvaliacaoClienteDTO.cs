using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Client visit of an evaluation sent by the app: check-in and check-out position, battery
    /// and network, with the questions answered at the client.
    /// </summary>
    public class AvaliacaoClienteDTO : BaseDTO
    {
        public int? IdCliente { get; set; }
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
        public double LatitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public List<AvaliacaoClienteQuestionarioDTO> ListaAvaliacaoClienteQuestionario { get; set; }
        public double LongitudeIn { get; set; }
        public double LongitudeOut { get; set; }
        public decimal Nota { get; set; }
        public string Observacao { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
    }
}
