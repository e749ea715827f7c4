/*
 * Response shape for an app login: identity, flags for terms and profile state, the linked
 * AlunoDTO list and a TermosDTO. It does not derive from BaseDTO.
 */
namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using QualeMex.Global;
    using ZenraVel.Atributos;

    public class LoginAppSportsDTO
    {
        [CampoApp]
        public int Id { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Foto { get; set; }

        [CampoApp]
        public int IdEmpresa { get; set; }

        /// <summary>
        /// Responsavel and AlunoResponsavel are separate booleans; nothing here derives one from
        /// the other.
        /// </summary>
        [CampoApp]
        public bool Responsavel { get; set; }

        [CampoApp]
        public bool AceiteTermos { get; set; }

        [CampoApp]
        public bool CadastroAtualizado { get; set; }

        /// <summary>
        /// Has no initializer, so it is null unless the producer sets it.
        /// </summary>
        [CampoApp]
        public List<AlunoDTO> ListaAluno { get; set; }

        [CampoApp]
        public TermosDTO Termos { get; set; }

        [CampoApp]
        public bool AlunoResponsavel { get; set; }
    }
}
