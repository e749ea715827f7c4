/*
 * Links a student to a sports schedule entry through their two ids, both marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Sports
{
    public class AgendaAlunoSportsAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdAgendaSports { get; set; }
        [CampoApp]
        public int IdAluno { get; set; }
    }
}
