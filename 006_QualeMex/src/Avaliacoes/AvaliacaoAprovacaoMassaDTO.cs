namespace QualeMex.Avaliacoes
{
    public class AvaliacaoAprovacaoMassaDTO
    {
        public int IdAvaliacao { get; set; }
    }
}
