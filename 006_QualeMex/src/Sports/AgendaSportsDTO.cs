/*
 * Holds one sports agenda entry: the client, then the class, court, teacher and class category,
 * each as a nullable id with a display name, plus date and time text, agenda type, user, company
 * and an Aula flag.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class AgendaSportsDTO : BaseDTO
    {
        public string Cliente { get; set; }
        public int IdCliente { get; set; }


        /// <summary>
        /// The nullable ids let an entry exist without a class, court, teacher or category; nothing
        /// in this class keeps a name in step with its id.
        /// </summary>
        public int? IdTurma { get; set; }
        public string Turma { get; set; }


        public int? IdQuadra { get; set; }
        public string Quadra { get; set; }


        public int? IdProfessor { get; set; }
        public string Professor { get; set; }


        public int? IdCategoriaTurma { get; set; }
        public string CategoriaTurma { get; set; }


        /// <summary>
        /// Dates and times are strings, so their format is whatever the producer writes, and
        /// nothing here checks that HoraTermino follows HoraInicio.
        /// </summary>
        public string DataInicio { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }


        public int IdTipoAgenda { get; set; }


        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }


        public string Data { get; set; }
        public bool Aula { get; set; }
    }
}
