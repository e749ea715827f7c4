/*
 * One item line of a logistics history entry: stock item id, item name and quantity, all marked
 * CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Estoque
{
    public class HistoricoLogisticaItemDTO
    {
        [CampoApp]
        public int IdItemEstoque { get; set; }
        [CampoApp]
        public string ItemEstoque { get; set; }
        [CampoApp]
        public int Quantidade { get; set; }
    }
}
