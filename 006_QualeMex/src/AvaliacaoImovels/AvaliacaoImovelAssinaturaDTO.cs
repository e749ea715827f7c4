/*
 * Carries the signed PDF of a property evaluation as a string, together with the evaluation,
 * company and user ids, all marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelAssinaturaDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public Int32 IdAvaliacaoImovel { get; set; }

        [CampoApp]
        public Int32 IdEmpresa { get; set; }

        [CampoApp]
        public Int32 IdUsuario { get; set; }

        [CampoApp]
        public String PDFAvaliacaoAssinado { get; set; }

        #endregion
    }
}
