/*
 * Holds one Verba detail line with both Verba ids, an optional type id with its text, and a
 * decimal amount, each marked CampoApp; IdTipoVerba may be null.
 */
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region VerbaDetalheAppDTO
    public class VerbaDetalheAppDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdVerba { get; set; }

        [CampoApp]
        public int IdVerbaDiaria { get; set; }

        [CampoApp]
        public int? IdTipoVerba { get; set; }

        [CampoApp]
        public string TipoVerba { get; set; }

        [CampoApp]
        public decimal Verba { get; set; }
        #endregion Propriedades
    }
    #endregion VerbaDetalheAppDTO
}
