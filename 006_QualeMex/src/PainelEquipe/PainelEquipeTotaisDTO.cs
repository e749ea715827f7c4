/*
 * Pairs a display title with a decimal value. The class has no attributes and no base class.
 */
namespace QualeMex.PainelEquipe
{
    public class PainelEquipeTotaisDTO
    {
        public string Titulo { get; set; }
        public decimal Valor { get; set; }
    }
}
