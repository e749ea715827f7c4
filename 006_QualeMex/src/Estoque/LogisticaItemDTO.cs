/*
 * One logistics line: parent logistics id, stock item, flow type id, GUID and quantity.
 */
namespace QualeMex.Estoque
{
    public class LogisticaItemDTO:QualeMex.Base.BaseDTO
    {
        public int IdLogistica { get; set; }
        public int IdItemEstoque { get; set; }
        public int IdTipoFluxoItemEstoque { get; set; }
        public string GUID { get; set; }
        public int Quantidade { get; set; }
    }
}
