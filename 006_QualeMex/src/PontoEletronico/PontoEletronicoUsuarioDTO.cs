/*
 * Holds per-user totals of expected, worked and difference hours, a weekday field, and the per-day
 * PontoEletronicoUsuarioDetalheDTO rows.
 */
using System.Collections.Generic;

namespace QualeMex.PontoEletronico
{
    public class PontoEletronicoUsuarioDTO
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string HorasPrevistas { get; set; }
        public string HorasTrabalhadas { get; set; }
        public string Diferenca { get; set; }
        public string DiaSemanaTrabalhado { get; set; }
        /// <summary>
        /// This list is virtual and has no initializer, so it is null until assigned.
        /// </summary>
        public virtual List<PontoEletronicoUsuarioDetalheDTO> ListaPontoEletronicoUsuarioDetalhe { get; set; }
    }
}
