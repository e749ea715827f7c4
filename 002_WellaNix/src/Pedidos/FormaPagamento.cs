/*
 * Holds a description and code for one Empresa; CondicaoPagamento requires one through
 * IdFormaPagamento.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class FormaPagamento : BaseEntidade
    {       
        public string Descricao { get; set; }   
        public string Codigo { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
