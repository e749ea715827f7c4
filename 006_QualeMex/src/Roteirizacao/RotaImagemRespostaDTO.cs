/*
 * Image recorded with an observation. GUIDRota refers to the route by GUID rather than by id.
 */
using QualeMex.Base;

namespace QualeMex.Roteirizacao
{
    public class RotaImagemRespostaDTO : BaseDTO
    {
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public string GUIDRota { get; set; }
    }
}
