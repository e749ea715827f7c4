using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Payment type row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaTipoPagamentoCyvilia : BaseEntidade
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public bool Varejo { get; set; }
        public bool Industria { get; set; }
    }
}
