/*
 * A sports product or plan: name, decimal price, stock limits, plan length in months, image,
 * category, company and client, and flags for physical product, plan and fee.
 */
using Newtonsoft.Json;
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class ProdutoSportsDTO : BaseDTO
    {
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// The stock limits are ints, and nothing in this class checks that EstoqueMinimo stays at
        /// or below EstoqueMaximo.
        /// </summary>
        public int EstoqueMinimo { get; set; }
        public int EstoqueMaximo { get; set; }
        public int MesesDuracaoPlano { get; set; }
        public bool Plano { get; set; }
        public string Imagem { get; set; }


        public int IdCategoriaProdutoSports { get; set; }
        public string CategoriaProdutoSports { get; set; }


        public int IdEmpresa { get; set; }


        public int IdCliente { get; set; }
        public string Cliente { get; set; }


        public bool ProdutoFisico { get; set; }

        public bool Taxa { get; set; }
    }
}
