/*
 * Stock item extending BaseDTO, linked to its stock through IdEstoque; every property except
 * Descricao carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Estoque
{
    public class ItemEstoqueDTO : QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEstoque { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
    }
}
