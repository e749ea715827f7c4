/*
 * Holds one Titulo and Indicador text pair for a user and client, all marked CampoApp;
 * SelectPerformanceUsuarioDetalheDTO lists these.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region SelectPerformanceUsuarioDetalheClienteDTO
    public class SelectPerformanceUsuarioDetalheClienteDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public string Titulo { get; set; }

        [CampoApp]
        public string Indicador { get; set; }
        #endregion Propriedades
    }
    #endregion SelectPerformanceUsuarioDetalheClienteDTO
}
