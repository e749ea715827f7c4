/*
 * Record of one answer line with a QRCode, Descricao, Questionario, Resposta and a DateTime
 * inclusion stamp. Metragem is decimal? and may be null.
 */
using System;

namespace QualeMex.ServicosFacilities
{
    public class EmailFacilitiesCronogramaDTO
    {
        public string QRCode { get; set; }
        public string Descricao { get; set; }
        public decimal? Metragem { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public DateTime DataInclusao { get; set; }
    }
}
