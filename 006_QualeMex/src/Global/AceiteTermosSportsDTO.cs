/*
 * Holds the same acceptance record as AceiteTermosDTO, but keyed by nullable student and guardian
 * ids, so either one may be absent.
 */
using QualeMex.Base;


namespace QualeMex.Global
{
    public class AceiteTermosSportsDTO : BaseDTO
    {
        public int? IdAluno { get; set; }
        public int? IdResponsavel { get; set; }
        public string IP { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
    }



}
