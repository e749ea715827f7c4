/*
 * Input for registering timetable slots: several weekday ids, grade type, client, optional class,
 * court, teacher and category, start and end times, and a start and end date as text. It also
 * carries agenda type, user and company, plus Aula and PrevisaoAula flags.
 */
using Newtonsoft.Json;
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class GradeAulaCadastroDTO : BaseDTO
    {
        /// <summary>
        /// IdDiaSemana is an array here, unlike the single int in the other grade DTOs, so one
        /// registration can name several weekdays; it is null until assigned.
        /// </summary>
        public int[] IdDiaSemana { get; set; }
        public string DiaSemana { get; set; }
        public string Cliente { get; set; }

        public string TipoGrade { get; set; }
        public int IdTipoGrade { get; set; }
        public int IdCliente { get; set; }


        public int? IdTurma { get; set; }
        /// <summary>
        /// Class, court and category each come both as a nullable id and as a nested DTO that this
        /// class does not keep in step; the teacher has only an id.
        /// </summary>
        public virtual CadastroTurmaDTO Turma { get; set; }


        public int? IdQuadra { get; set; }
        public virtual QuadraDTO Quadra { get; set; }


        public int? IdProfessor { get; set; }
               

        public int? IdCategoriaTurma { get; set; }
        public virtual CategoriaTurmaDTO CategoriaTurma { get; set; }


        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }


        public int IdTipoAgenda { get; set; }


        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }


        public string DataInicio { get; set; }
        public string DataTermino { get; set; }

        public bool Aula { get; set; }
        public bool PrevisaoAula { get; set; }
    }
}
