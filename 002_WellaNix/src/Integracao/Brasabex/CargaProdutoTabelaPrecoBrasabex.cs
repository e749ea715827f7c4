/*
 * Holds one product's price within a price table: the table code, an integer product code, a
 * description and a decimal value.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaProdutoTabelaPrecoBrasabex : BaseEntidade
    {
        public string CodTabPreco { get; set; }
        public int CodProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }
}
