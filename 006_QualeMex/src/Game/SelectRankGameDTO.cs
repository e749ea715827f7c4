namespace QualeMex.Game
{
    /// <summary>
    /// One ranking row. TipoRank names the scope list it belongs to in RankGameDTO.
    /// </summary>
    public class SelectRankGameDTO
    {
        public string TipoRank { get; set; }
        public string Nome { get; set; }
        public decimal MesAtual { get; set; }
        public decimal Acumulado { get; set; }
    }
}
