/*
 * One court image linked by IdQuadra, with its GUID and the image held as strings.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class QuadraImagemDTO : BaseDTO
    {
        public int IdQuadra { get; set; }


        public string GUID { get; set; }


        public string Imagem { get; set; }
    }
}
