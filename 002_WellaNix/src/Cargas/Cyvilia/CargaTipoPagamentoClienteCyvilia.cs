using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Client payment type row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaTipoPagamentoClienteCyvilia : BaseEntidade
    {
        public string CodigoCliente { get; set; }
        public string CodigoTipoPagamento { get; set; }
    }
}
