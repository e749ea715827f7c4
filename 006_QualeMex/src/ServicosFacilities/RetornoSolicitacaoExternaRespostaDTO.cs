/*
 * One question and answer row. Ordem is a string, so sorting by it is by text: "10" comes before
 * "2".
 */
namespace QualeMex.ServicosFacilities
{
    public class RetornoSolicitacaoExternaRespostaDTO
    {
        public string Questionario { get; set; }
        public string Resposta { get; set; }
        public string Ordem { get; set; }
    }
}
