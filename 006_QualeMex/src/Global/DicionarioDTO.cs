/*
 * Termo and its Traducao, keyed by area functionality and Idioma, each held as an id and as an
 * object reference that may stay null.
 */
using QualeMex.Areas;
using QualeMex.Base;

namespace QualeMex.Global
{
    public class DicionarioDTO : BaseDTO
    {
        public int IdAreaFuncionalidade { get; set; }
        public AreaFuncionalidadeDTO AreaFuncionalidade { get; set; }
        public int IdIdioma { get; set; }
        public IdiomaDTO Idioma { get; set; }
        public string Termo { get; set; }
        public string Traducao { get; set; }
    }
}
