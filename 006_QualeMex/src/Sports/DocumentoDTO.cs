/*
 * One stored document: a file reference, a type key with its ValorDTO, and an expiry date kept as
 * a string.
 */
namespace QualeMex.Sports
{
    using Base;
    using Global;

    public class DocumentoDTO : BaseDTO
    {
        public string GUID { get; set; }
        public string Arquivo { get; set; }
        public int IdTipoDocumento { get; set; }
        public ValorDTO TipoDocumento { get; set; }
        public string DataVencimento { get; set; }

    }
}
