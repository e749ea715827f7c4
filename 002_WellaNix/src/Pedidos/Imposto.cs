/*
 * Holds a named entry with a description, owned by one Empresa through a required key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class Imposto : BaseEntidade
    {       
        public string Nome { get; set; } 
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
