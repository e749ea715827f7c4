/*
 * Details one item of a questionnaire answer, linked back to it by
 * IdProcessoAtividadeQuestionario. It can reference a product, category, subcategory, brand,
 * family and product-display records, along with an item name, criterion and answer.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Atividades
{
    public class ProcessoAtividadeQuestionarioItemDTO : BaseDTO
    {
        [CampoApp]
        public Int32 IdProcessoAtividadeQuestionario { get; set; }
        /// <summary>
        /// Every Int32 id from here on is nullable, so an item that concerns no product or display
        /// leaves those ids null rather than 0.
        /// </summary>
        [CampoApp]
        public Int32? IdProduto { get; set; }
        [CampoApp]
        public Int32? IdTipoProduto { get; set; }
        /// <summary>
        /// ValorMinimo and ValorMaximo are non-nullable Decimals that read 0 when unset. They are
        /// the only properties in this class not marked CampoApp.
        /// </summary>
        public Decimal ValorMinimo { get; set; }
        public Decimal ValorMaximo { get; set; }
        [CampoApp]
        public Int32? IdCategoria { get; set; }
        [CampoApp]
        public Int32? IdSubCategoria { get; set; }
        [CampoApp]
        public Int32? IdMarca { get; set; }
        [CampoApp]
        public Int32? IdFamilia { get; set; }
        [CampoApp]
        public Int32? IdDivulgacaoProduto { get; set; }
        [CampoApp]
        public Int32? IdTipoDivulgacaoProduto { get; set; }
        [CampoApp]
        public Int32? IdTipoNegociacaoDivulgacaoProduto { get; set; }
        [CampoApp]
        public Int32? IdPosicaoDivulgacaoProduto { get; set; }
        [CampoApp]
        public String NomeItem { get; set; }
        [CampoApp]
        public Int32? IdItem { get; set; }
        [CampoApp]
        public String GUID { get; set; }
        [CampoApp]
        public Int32? IdCriterio { get; set; }
        [CampoApp]
        public String Resposta { get; set; }
    }
}
