/*
 * Records a user reading a methodology: a return id, the methodology, user and company, a GUID,
 * start and end times as text, and whether the document was read.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class MetodologiaLeituraDTO : BaseDTO
    {
        public int IdJsonRetorno { get; set; }
        public int IdMetodologia { get; set; }

        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }

        public string GUID { get; set; }
        public string InicioLeitura { get; set; }
        public string TerminoLeitura { get; set; }
        public bool DocumentoLido { get; set; }
    }
}
