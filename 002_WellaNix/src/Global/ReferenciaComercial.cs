/*
 * Commercial reference with name, phone and a CNPJ capped at 14 characters, the digits without
 * punctuation.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{
    public class ReferenciaComercial : BaseEntidade
    {
        public string Nome { get; set; }

        [MaxLength(14)]
        public string CNPJ { get; set; }
        public string Telefone { get; set; }
    }
}
