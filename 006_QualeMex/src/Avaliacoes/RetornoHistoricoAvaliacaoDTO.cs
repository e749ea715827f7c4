/*
 * Flat history row: a reference id, name, date, observation, Decimal score and history type, with
 * optional client and user ids. It also carries descriptive detail, product, category, brand and
 * display fields.
 */
using System;

namespace QualeMex.Avaliacoes
{
    public class RetornoHistoricoAvaliacaoDTO
    {

        public Int32 IdReferencia { get; set; }

        public String Nome { get; set; }

        public DateTime Data { get; set; }

        public String Observacao { get; set; }

        public Decimal Nota { get; set; }

        public Int32 IdTipoHistorico { get; set; }

        public Int32? IdCliente { get; set; }

        public Int32? IdUsuario { get; set; }

        public String NomeDetalhe { get; set; }

        public String DescricaoDetalhe { get; set; }

        public String Produto { get; set; }

        public String Categoria { get; set; }

        public String Frente { get; set; }

        /// <summary>
        /// Preco is a string like the other detail fields, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        public String Preco { get; set; }

        public String DivulgacaoProduto { get; set; }

        public String TipoDivulgacaoProduto { get; set; }

        public String Marca { get; set; }

        public String SubCategoria { get; set; }

    }
}
