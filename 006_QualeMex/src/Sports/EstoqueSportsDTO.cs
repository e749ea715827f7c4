/*
 * Records one stock movement for a sports product: flow type, decimal quantity, the user who made
 * it, the client and company, and an optional sale id.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class EstoqueSportsDTO : BaseDTO
    {
        public int IdTipoFluxoItemEstoque { get; set; }
        public string TipoFluxoItemEstoque { get; set; }

        public int IdProdutoSports { get; set; }
        public string ProdutoSports { get; set; }
        public string ImagemProdutoSports { get; set; }

        public decimal Quantidade { get; set; }

        /// <summary>
        /// Nullable, so a movement can be stored without a sale id.
        /// </summary>
        public int? IdVendaSports { get; set; }

        public int IdUsuario { get; set; }
        public string Usuario { get; set; }

        public int IdEmpresa { get; set; }

        public int IdCliente { get; set; }
        public string Cliente { get; set; }

        /// <summary>
        /// Entrada is a boolean held beside IdTipoFluxoItemEstoque; this class does not derive one
        /// from the other.
        /// </summary>
        public bool Entrada{ get; set; }
    }
}
