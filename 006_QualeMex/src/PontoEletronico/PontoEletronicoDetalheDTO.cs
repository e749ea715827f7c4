/*
 * Gives a day summary for one user: expected, worked and difference hours as strings, a
 * deslocamento status, the reference date and weekday, and its list of
 * PontoEletronicoLocalIntermediarioDTO points.
 */
using System.Collections.Generic;

namespace QualeMex.PontoEletronico
{
    public class PontoEletronicoDetalheDTO
    {
        public string Usuario { get; set; }
        public string HorasPrevistas { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string Diferenca { get; set; }
        public string StatusDeslocamento { get; set; }
        public string DataReferencia { get; set; }
        public string DiaSemanaTrabalhado { get; set; }
        /// <summary>
        /// No initializer creates this list, so it stays null until assigned.
        /// </summary>
        public List<PontoEletronicoLocalIntermediarioDTO> ListaPontoEletronicoDetalhe { get; set; }
    }
}
