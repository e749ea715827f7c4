/*
 * Input holding a justification Id, an optional status and logged user id, and the approver's
 * text; no base class.
 */
namespace QualeMex.Global
{
    public class AgendaJustificativaAprovarAppDTO
    {
        public int Id { get; set; }
        public int? IdStatus { get; set; }
        public int? IdUsuarioLogado { get; set; }
        public string JustificativaAprovador { get; set; }
    }
}
