/*
 * Extends BaseDTO with a GUID, an agenda id, an observation and an image that is held as a string.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class AgendaJustificativaImagemDTO : BaseDTO
    {
        public string GUID { get; set; }
        public int IdAgenda { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
    }
}
