/*
 * Holds decimal values for one Produto and one Usuario in a month given by Mes and Ano;
 * MetaMatinalUsuario rows refer back to it through IdMetaMatinal.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Produtos;
using WellaNix.Usuarios;

namespace WellaNix.Metas
{
    public class MetaMatinal : BaseEntidade
    {        
        public int IdProduto { get; set; }
        [ForeignKey("IdProduto")]
        public virtual Produto Produto { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public decimal Valor { get; set; }

        public decimal Sugestao { get; set; }

        /// <summary>
        /// These are plain integers, and nothing here limits Mes to 1 through 12.
        /// </summary>
        public int Mes { get; set; }
        public int Ano { get; set; }

        public decimal Valorcx { get; set; }
        public decimal Valorkg { get; set; }
    }
}
