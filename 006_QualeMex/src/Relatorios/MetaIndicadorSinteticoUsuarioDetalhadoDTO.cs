/*
 * Holds one indicator line for a user, with Indicador and Valor as text and an Ativo flag, all
 * marked CampoApp; IdUsuario repeats the parent's field.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region MetaIndicadorSinteticoUsuarioDetalhadoDTO
    public class MetaIndicadorSinteticoUsuarioDetalhadoDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Indicador { get; set; }

        [CampoApp]
        public string Valor { get; set; }

        [CampoApp]
        public bool Ativo { get; set; }
        #endregion Propriedades
    }
    #endregion MetaIndicadorSinteticoUsuarioDetalhadoDTO
}
