/*
 * Holds one labelled decimal figure, a description paired with its value.
 */
namespace QualeMex.Graficos
{
    public class AderenciaSolicitacaoExternaDTO
    {
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }
}
