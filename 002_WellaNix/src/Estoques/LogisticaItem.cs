using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// An item moved in a logistics visit.
    /// </summary>
    public class LogisticaItem : BaseEntidade
    {
        public int IdLogistica { get; set; }
        public int IdItemEstoque { get; set; }
        public int IdTipoFluxoItemEstoque { get; set; }
        public string GUID { get; set; }
        public int Quantidade { get; set; }
    }
}
