/*
 * Carries the ids, type text and decimal Verba for one daily Verba entry, each property marked
 * CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region UpdateVerbaDiariaDTO

    /// <summary>
    /// UpdateVerbaDiariaDTO;
    /// Última alterenação de Código: 14/08/2015
    /// </summary>
    public class UpdateVerbaDiariaDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdTipoCargo { get; set; }

        /// <summary>
        /// IdTipoVerba is a plain int here, so a missing type arrives as 0 rather than null, unlike
        /// SelectVerbaDTO and VerbaDetalheAppDTO.
        /// </summary>
        [CampoApp]
        public int IdTipoVerba { get; set; }

        [CampoApp]
        public int IdVerba { get; set; }

        [CampoApp]
        public int IdVerbaDiaria { get; set; }

        [CampoApp]
        public string TipoVerba { get; set; }

        [CampoApp]
        public decimal Verba { get; set; }
        #endregion Propriedades
    }
    #endregion UpdateVerbaDiariaDTO
}
