/*
 * Holds a guardian's registration data in a flat form: documents, contacts, birth date and the
 * preference fields a student form also has, plus an Aluno flag. Every property is marked
 * CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class CadastroAlunoResponsavelDTO
    {       
        [CampoApp]
        public int Id { get; set; }
        [CampoApp]
        public string CPF { get; set; }
        [CampoApp]
        public string RG { get; set; }
        [CampoApp]
        public string Email { get; set; }
        [CampoApp]
        public string Telefone { get; set; }
        [CampoApp]
        public string Celular { get; set; }
        /// <summary>
        /// Choices here are nullable ids with no display name, whereas AlunoCadastroDTO pairs each
        /// such id with a string.
        /// </summary>
        [CampoApp]
        public int? IdSexo { get; set; }
        [CampoApp]
        public int? IdParentesco { get; set; }
        [CampoApp]
        public string DataNascimento { get; set; }
        [CampoApp]
        public string NomeCamisa { get; set; }
        [CampoApp]
        public int? IdPeDominante { get; set; }
        [CampoApp]
        public int? IdClubePreferencia { get; set; }
        [CampoApp]
        public string Idolo { get; set; }
        [CampoApp]
        public string AtividadesExtra { get; set; }
        /// <summary>
        /// Aluno is a bool flag, not a student record.
        /// </summary>
        [CampoApp]
        public bool Aluno { get; set; }        
    }
}
