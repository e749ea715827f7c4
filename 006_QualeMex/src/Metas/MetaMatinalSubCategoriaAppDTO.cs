/*
 * Summarises one subcategory's monthly and daily target, sale and percentage reached, with a list
 * of product entries beneath it. Together with the product and day types it forms a three-level
 * tree of subcategory, product and day.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Metas
{
    public class MetaMatinalSubCategoriaAppDTO
    {
        [CampoApp]
        public int IdSubCategoria { get; set; }
        [CampoApp]
        public string SubCategoria { get; set; }
        [CampoApp]
        public decimal PorcentagemAtingidoMensal { get; set; }
        [CampoApp]
        public decimal PorcentagemAtingidoDiario { get; set; }
        [CampoApp]
        public decimal MetaMensal { get; set; }
        [CampoApp]
        public decimal MetaDiaria { get; set; }
        [CampoApp]
        public decimal VendaMensal { get; set; }
        [CampoApp]
        public decimal VendaDiaria { get; set; }

        [CampoApp]
        public List<MetaMatinalProdutoAppDTO> ListaProduto { get; set; }
    }

}
