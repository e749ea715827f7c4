using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// LogisticaItem row; its columns are the fields that its callers and its DTO use.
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
