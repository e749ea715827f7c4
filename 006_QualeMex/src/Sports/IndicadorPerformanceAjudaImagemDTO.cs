/*
 * One help image, held as a single CampoApp-marked string.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class IndicadorPerformanceAjudaImagemDTO : BaseDTO
    {
        [CampoApp]
        public string Imagem { get; set; }
    }
}
