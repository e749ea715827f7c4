/*
 * Entity for a named Rota owned by one Empresa. Its type and its status are both rows of the
 * shared Valor table.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class Rota : BaseEntidade
    {
        /// <summary>
        /// Required makes validation reject a null Nome.
        /// </summary>
        [Required]
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdTipoRota { get; set; }
        [ForeignKey("IdTipoRota")]
        public virtual Valor TipoRota { get; set; }

        /// <summary>
        /// This is a second link to Valor. Because TipoRota and StatusRota share a type, the
        /// ForeignKey attributes keep them apart.
        /// </summary>
        public int IdStatusRota { get; set; }
        [ForeignKey("IdStatusRota")]
        public virtual Valor StatusRota { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
