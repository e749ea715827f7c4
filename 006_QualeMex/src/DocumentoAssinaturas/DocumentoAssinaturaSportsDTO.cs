/*
 * A signed-document record holding name, type, document URL, company, IdAluno, status, signature
 * text, signature date, GUID, and the reference month and year.
 */
using ZenraVel.Atributos;
using QualeMex.Base;
using System;

namespace QualeMex.DocumentoAssinaturas
{
    public class DocumentoAssinaturaSportsDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public int IdTipoDocumentoAssinatura { get; set; }
        [CampoApp]
        public string TipoDocumentoAssinatura { get; set; }
        [CampoApp]
        public string URLDocumento { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdAluno { get; set; }
        /// <summary>
        /// The only member without CampoApp; it is null when not set.
        /// </summary>
        public Nullable<int> IdUsuarioInclusao { get; set; }
        [CampoApp]
        public int IdStatusDocumentoAssinatura { get; set; }
        [CampoApp]
        public string Assinatura { get; set; }
        /// <summary>
        /// Held as a string rather than a DateTime, so its format is whatever the producer wrote.
        /// </summary>
        [CampoApp]
        public string DataAssinatura { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        /// <summary>
        /// Plain ints with no range check; both read 0 when unset.
        /// </summary>
        [CampoApp]
        public int MesReferencia { get; set; }
        [CampoApp]
        public int AnoReferencia { get; set; }


    }
}
