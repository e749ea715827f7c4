using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// CargaTipoPagamentoClienteCyvilia row; its columns are the fields that its callers and its DTO use.
    /// </summary>
    public class CargaTipoPagamentoClienteCyvilia : BaseEntidade
    {
        public string CodigoCliente { get; set; }
        public string CodigoTipoPagamento { get; set; }
    }
}
