/*
 * Describes one hierarchy entry with a description, image, role, branch and a decimal
 * ValorFaturamento. It uses plain properties with no attributes and no base class.
 */
namespace QualeMex.PainelVenda
{
    public class PainelVendaHierarquiaDTO
    {
        public int IdHierarquia { get; set; }
        public string Descricao { get; set; }
        public string Imagem { get; set; }
        public string Cargo { get; set; }
        public string Filial { get; set; }
        public decimal ValorFaturamento { get; set; }
    }
}
