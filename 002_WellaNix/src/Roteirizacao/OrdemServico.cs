/*
 * Entity that links a NumeroOS string to one required Cliente through IdCliente, which the
 * ForeignKey attribute binds to the Cliente navigation property.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class OrdemServico : BaseEntidade
    {
        public string NumeroOS { get; set; }
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
