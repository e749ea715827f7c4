/*
 * Holds one client row for a user with a colour text and a FiltroMeta flag, every property marked
 * CampoApp; the flag reads false when unset.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region SelectMetaClientesDTO
    public class SelectMetaClientesDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string Cliente { get; set; }

        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Cor { get; set; }

        [CampoApp]
        public bool FiltroMeta { get; set; }
        #endregion Propriedades
    }
    #endregion SelectMetaClientesDTO
}
