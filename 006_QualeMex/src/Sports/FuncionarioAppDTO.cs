/*
 * A staff card with a name, description and image, all three marked with CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class FuncionarioAppDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]      
        public string Imagem { get; set; }
    }
}
