/*
 * Holds one row keyed by IdUsuarioClienteAgenda with text date, user and client; no property
 * carries CampoApp although the attribute namespace is imported.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioUsuarioClienteAgendaJustificativaClienteDTO
    public class RelatorioUsuarioClienteAgendaJustificativaClienteDTO
    {
        #region Propriedades
        public int IdUsuarioClienteAgenda { get; set; }
        public string DataReferencia { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUsuarioClienteAgendaJustificativaClienteDTO
}
