/*
 * Holds one row with an id, user text, integer QtdeAgenda and justification type text; no property
 * is marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioUsuarioClienteAgendaJustificativaDTO
    public class RelatorioUsuarioClienteAgendaJustificativaDTO
    {
        #region Propriedades
        public int Id { get; set; }
        public string Usuario { get; set; }
        public int QtdeAgenda { get; set; }
        public string TipoJustificativa { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUsuarioClienteAgendaJustificativaDTO
}
