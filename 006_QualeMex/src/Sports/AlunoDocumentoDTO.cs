/*
 * Links an AlunoDTO to a DocumentoDTO, holding each side both as an integer key and as a nested
 * object.
 */
namespace QualeMex.Sports
{
    using Base;

    public class AlunoDocumentoDTO : BaseDTO
    {

        public int IdAluno { get; set; }

        public AlunoDTO Aluno { get; set; }

        public int IdDocumento { get; set; }

        public DocumentoDTO Documento { get; set; }

    }
}
