/*
 * Flat data for printing a sale receipt: the school's legal name, name, CNPJ and address, and one
 * product line with unit price, quantity and line total. It also holds the sale totals with
 * discount, the due date, the responsible person's identity documents and address, the city, and
 * day, month and year as separate strings.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class SelectVendaSportsReciboPorIdVenda : BaseDTO
    {
        public string RazaoSocial { get; set; }
        public string Nome { get; set; }
        public string CNPJ { get; set; }
        public string EnderecoEscola { get; set; }
        public string Produto { get; set; }
        public decimal ValorUnitarioProduto { get; set; }
        public int QuantidadeProduto { get; set; }
        public decimal ValorTotalProduto { get; set; }
        /// <summary>
        /// ValorTotal, ValorDesconto and ValorFinal are all stored; this class does not compute the
        /// final value from the other two.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorFinal { get; set; }
        public string DataVencimento { get; set; }
        public string Responsavel { get; set; }
        public string CPFResponsavel { get; set; }
        public string RGResponsavel { get; set; }
        public string EnderecoResponsavel { get; set; }
        public string Cidade { get; set; }


        public string Dia { get; set; }
        public string Mes { get; set; }
        public string Ano { get; set; }
    }
}
