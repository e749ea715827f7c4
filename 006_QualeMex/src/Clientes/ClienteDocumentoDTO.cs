/*
 * Holds two classes. One links a client to a document by both ids, with optional full objects; the
 * other is a flat pair of client id and document text tagged CampoApp.
 */
using QualeMex.Base;
using QualeMex.Sports;
using ZenraVel.Atributos;

namespace QualeMex.Clientes
{
    public class ClienteDocumentoDTO : BaseDTO
    { 
        public int IdCliente { get; set; }

        public ClienteDTO Cliente { get; set; }

        public int IdDocumento { get; set; }

        public DocumentoDTO Documento { get; set; }

    }

    public class ClienteDocumentoImovelDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string Documento { get; set; }
    }
}
