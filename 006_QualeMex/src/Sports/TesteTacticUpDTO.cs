/*
 * A test issued to a student: code, enrolment number, contact and location fields, the student's
 * id, name and image, a status id, the test URL, and creation and realisation dates.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Sports
{
    public class TesteTacticUpDTO : BaseDTO
    {
        public string Codigo { get; set; }
        public string Matricula { get; set; }
        public string DataNascimento { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string Genero { get; set; }

        /// <summary>
        /// Only the student name and image, the status, URL and dates carry CampoApp; the contact
        /// fields and IdAluno do not.
        /// </summary>
        public int IdAluno { get; set; }
        [CampoApp]
        public string Aluno { get; set; }
        [CampoApp]
        public string ImagemAluno { get; set; }


        [CampoApp]
        public int IdTipoStatusTesteTacticUp { get; set; }


        [CampoApp]
        public string URLTeste { get; set; }
        [CampoApp]
        public DateTime DataCriacao { get; set; }
        /// <summary>
        /// Nullable, unlike DataCriacao, so a test can be stored with no realisation date.
        /// </summary>
        [CampoApp]
        public DateTime? DataRealizacao { get; set; }
    }
}
