/*
 * Holds one detail row with a text date, agenda, user and client ids and the client name, each
 * marked CampoApp; the Efetividade parent type lists these.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO
    public class RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO
    {
        #region Propriedades
        [CampoApp]
        public string DataReferencia { get; set; }
        [CampoApp]
        public int IdAgenda { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO
}
