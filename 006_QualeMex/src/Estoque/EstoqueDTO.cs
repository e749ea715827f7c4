/*
 * Stock record extending BaseDTO: name, description, code, company id, image, one item's id and
 * name, and a list of ItemEstoqueDTO entries.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Estoque
{
    public class EstoqueDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]    
        public string Nome { get; set; }
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        /// <summary>
        /// A single item's id and name, held apart from ListaItemEstoque.
        /// </summary>
        public int IdItemEstoque { get; set; }
        public string NomeItemEstoque { get; set; }
        public string Imagem { get; set; }
        [CampoApp]
        public List<ItemEstoqueDTO> ListaItemEstoque { get; set; }
    }
}
