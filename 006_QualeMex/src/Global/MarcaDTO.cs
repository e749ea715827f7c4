/*
 * Carries one brand with the same five properties as MarcaCadastroDTO (company, code, description,
 * image and name), plus whatever BaseDTO adds.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Brand.
    /// </summary>
    public class MarcaDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Imagem { get; set; }
        public string Nome { get; set; }
    }
}
