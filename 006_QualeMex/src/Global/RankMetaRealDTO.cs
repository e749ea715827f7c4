/*
 * One row of a target versus actual ranking: letter, name, achieved and target counts, a
 * whole-number percentage and an adherence color string.
 */
namespace QualeMex.Global
{
    public class RankMetaRealDTO
    {
        public string Letra { get; set; }
        public string Nome { get; set; }
        public int Realizado { get; set; }
        public int Meta { get; set; }
        public int Porcentagem { get; set; }
        public string CorAderencia { get; set; }
    }
}
