namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Contact to be e-mailed about an evaluation's status.
    /// </summary>
    public class AvaliacaoStatusEmailDTO
    {
        public int IdAvaliacao { get; set; }
        public int IdContato { get; set; }
    }
}
