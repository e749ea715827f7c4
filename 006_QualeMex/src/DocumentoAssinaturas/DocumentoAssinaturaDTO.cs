/*
 * Carries one signature document record: its name, type as id and text, document URL, company,
 * user, status id, signature content, signature date and a GUID string. The reference period is
 * held as two separate integers, month and year. Every member except IdUsuarioInclusao carries the
 * CampoApp attribute.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.DocumentoAssinaturas
{
    public class DocumentoAssinaturaDTO : BaseDTO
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
        public int IdUsuario { get; set; }
        /// <summary>
        /// Nullable and without CampoApp, unlike IdUsuario just above.
        /// </summary>
        public int? IdUsuarioInclusao { get; set; }
        [CampoApp]
        public int IdStatusDocumentoAssinatura { get; set; }
        [CampoApp]
        public string Assinatura { get; set; }
        [CampoApp]
        public DateTime? DataAssinatura { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public int MesReferencia { get; set; }
        [CampoApp]
        public int AnoReferencia { get; set; }
    }
}
