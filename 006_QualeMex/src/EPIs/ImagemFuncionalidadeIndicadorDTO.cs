/*
 * Links an image string and an observation to an object and a first-level table by GUID strings,
 * with area and functionality ids and an optional indicator type.
 */
using QualeMex.Base;

namespace QualeMex.EPIs
{
    public class ImagemFuncionalidadeIndicadorDTO : BaseDTO
    {
        public string TabelaPrimeiroNivelGUID { get; set; }
        public string ObjetoGUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public int? IdTipoIndicador { get; set; }
        public int IdArea { get; set; }
        public int IdFuncionalidade { get; set; }
    }
}
