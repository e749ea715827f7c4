/*
 * One clock punch on a time record: the parent record id, the time as a string, and the punch type
 * as an id and as text.
 */
using QualeMex.Base;

namespace QualeMex.GestaoPontos
{
    public class GestaoPontoApontamentoDTO : BaseDTO
    {
        public int IdGestaoPonto { get; set; }
        public string Hora { get; set; }
        public int IdTipoBatidaPonto { get; set; }
        public string TipoBatidaPonto { get; set; }
    }
}
