/*
 * Logistics history entry with no base class, so it declares its own Id. It holds a GUID, an
 * inclusion date, client and subordinate names, one flat item id, name and quantity, and a list of
 * item lines.
 */
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Estoque
{
    public class HistoricoLogisticaDTO
    {
        [CampoApp]
        public int Id { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public DateTime DataInclusao { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public string Subordinado { get; set; }
        public int IdItemEstoque { get; set; }
        public string ItemEstoque { get; set; }
        public int Quantidade { get; set; }
        /// <summary>
        /// The flat item fields above lack CampoApp, while this list carries it.
        /// </summary>
        [CampoApp]
        public List<HistoricoLogisticaItemDTO> ListaHistoricoLogisticaItem { get; set; }


    }
}
