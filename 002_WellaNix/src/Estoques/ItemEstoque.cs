/*
 * Entity for an item within a stock, referring to it by IdEstoque, with code, name, description
 * and image.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// An item held in a stock.
    /// </summary>
    public class ItemEstoque : BaseEntidade
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEstoque { get; set; }
        public string Imagem { get; set; }
    }
}
