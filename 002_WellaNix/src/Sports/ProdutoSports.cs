/*
 * Item entity carrying a decimal Valor, stock bounds, flags and an image payload, owned by a
 * required Empresa and category and optionally by a Cliente; VendaProdutoSports rows reference it.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ProdutoSports : BaseEntidade
    {
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// The class does not enforce EstoqueMinimo being at most EstoqueMaximo.
        /// </summary>
        public int EstoqueMinimo { get; set; }
        public int EstoqueMaximo { get; set; }
        public int MesesDuracaoPlano { get; set; }
        public bool Plano { get; set; }

        /// <summary>
        /// Varchar(MAX) maps the image text to an unbounded SQL Server column.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        public int IdCategoriaProdutoSports { get; set; }

        [ForeignKey("IdCategoriaProdutoSports")]
        public virtual CategoriaProdutoSports CategoriaProdutoSports { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public bool ProdutoFisico { get; set; }
        public bool Taxa { get; set; }
    }
}
