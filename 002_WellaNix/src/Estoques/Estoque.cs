/*
 * Entity for a stock owned by a company, with code, image and an item id.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// A stock of a company.
    /// </summary>
    public class Estoque : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        /// <summary>
        /// Holds one IdItemEstoque while ItemEstoque holds IdEstoque, so the link is recorded on
        /// both sides.
        /// </summary>
        public int IdItemEstoque { get; set; }
        public string Imagem { get; set; }
    }
}
