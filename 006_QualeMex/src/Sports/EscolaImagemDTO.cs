/*
 * Joins a school's registration data and statuses with one court and its image, so each row stands
 * for one school and court pair.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class EscolaImagemDTO : BaseDTO
    {
        public int IdEscola { get; set; }
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
        public string CNPJ { get; set; }
        public string Status { get; set; }
        public string StatusApp { get; set; }
        public string Endereco { get; set; }
        public int IdQuadra { get; set; }
        public string Quadra { get; set; }
        public string Imagem { get; set; }
    }
}
