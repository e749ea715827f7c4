/*
 * One calendar event made of lowercase-named string fields (id, title, start, end, constraint and
 * three colours) plus an Agenda flag; unlike most classes here it does not inherit BaseDTO.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class GradeAulaCalendarioDTO
    {
        public string id { get; set; }
        public string idGradeAula { get; set; }
        public string idTipoAgendaSports { get; set; }
        public string title { get; set; }
        /// <summary>
        /// start and end are strings, so their date format is set by whoever fills them.
        /// </summary>
        public string start { get; set; }
        public string end { get; set; }
        public string constraint { get; set; }
        public string borderColor { get; set; }
        public string backgroundColor { get; set; }
        public string textColor { get; set; }
        public bool Agenda { get; set; }
    }
}
