/*
 * Carries IdEmpresa and IdUsuario with a list of VerificaProdutoBonificacaoItemDTO lines, each a
 * product with two quantities and two prices.
 */
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class VerificaProdutoBonificacaoDTO
    {
        public int IdEmpresa { get; set; }

        public int IdUsuario { get; set; }

        /// <summary>
        /// Starts lowercase, unlike its siblings; null until assigned.
        /// </summary>
        public List<VerificaProdutoBonificacaoItemDTO> listaVerificaProdutoBonificacao { get; set; }
    }

    public class VerificaProdutoBonificacaoItemDTO
    {
        public int IdProduto { get; set; }

        public int Quantidade { get; set; }

        public int QuantidadeBonificacao { get; set; }

        /// <summary>
        /// PrecoProduto and PrecoSugerido are two independent decimals.
        /// </summary>
        public decimal PrecoProduto { get; set; }

        public decimal PrecoSugerido { get; set; }
    }
}
