/*
 * Pairs a CPF with ValorTotalPremiacao, which is kept as a string.
 */
using ZenraVel.Atributos;


namespace QualeMex.Relatorios
{
    public class TotalPremiacaoSydezoDTO
    {
        public string CPF { get; set; }
        public string ValorTotalPremiacao { get; set; }
    }
}
