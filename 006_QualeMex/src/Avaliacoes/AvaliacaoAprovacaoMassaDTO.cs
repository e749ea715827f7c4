namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// One evaluation picked for bulk approval of online surveys.
    /// </summary>
    public class AvaliacaoAprovacaoMassaDTO
    {
        public int IdAvaliacao { get; set; }
    }
}
