namespace QualeMex.Global
{
    /// <summary>
    /// Flat row of a service (atendimento) lookup for the app: the service and its questions.
    /// </summary>
    public class RetornoBuscaAtendimentoAppDTO
    {
        public int IdAtendimentoCadastro { get; set; }
        public int IdQuestionario { get; set; }
        public string Descricao { get; set; }
        public string Documento { get; set; }
        public bool Liberado { get; set; }
        public string Nome { get; set; }
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Titulo { get; set; }
    }
}
