/*
 * Records a realized evaluation of a property for a client: the evaluation, client, type and
 * status ids, plus the unsigned and signed PDFs as strings.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.AvaliacaoImovels
{
    public class AvaliacaoImovelRealizadaDTO : BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public Int32 IdAvaliacaoImovel { get; set; }

        /// <summary>
        /// IdCliente is a plain Int32 here, whereas AvaliacaoImovelClienteDTO makes it nullable.
        /// </summary>
        [CampoApp]
        public Int32 IdCliente { get; set; }

        [CampoApp]
        public Int32 IdTipoAvaliacaoImovel { get; set; }

        [CampoApp]
        public Int32 IdStatusAvaliacaoImovel { get; set; }

        [CampoApp]
        public String PDFAvaliacao { get; set; }

        [CampoApp]
        public String PDFAvaliacaoAssinado { get; set; }

        #endregion
    }
}
