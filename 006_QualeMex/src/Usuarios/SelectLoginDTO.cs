/*
 * Result of a login lookup: user and company ids, a logo, nullable start and end of expediente,
 * five color strings, flags for first login and terms acceptance, a language string and a
 * TermosDTO.
 */
using QualeMex.Global;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class SelectLoginDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Logo { get; set; }
        /// <summary>
        /// Both expediente dates are nullable, so an absent value is null rather than
        /// DateTime.MinValue.
        /// </summary>
        [CampoApp]
        public DateTime? DataInicioExpediente { get; set; }
        [CampoApp]
        public DateTime? DataFimExpediente { get; set; }
        [CampoApp]
        public string Primary { get; set; }
        [CampoApp]
        public string PrimaryDark { get; set; }
        [CampoApp]
        public string Accent { get; set; }
        [CampoApp]
        public string PrimaryText { get; set; }
        [CampoApp]
        public string SecondaryText { get; set; }
        [CampoApp]
        public bool PrimeiroLogin { get; set; }
        [CampoApp]
        public bool AceiteTermos { get; set; }
        [CampoApp]
        public string Idioma { get; set; }
        [CampoApp]
        public TermosDTO Termos { get; set; }
        /// <summary>
        /// Sucesso and Mensagem are the only two members here without CampoApp.
        /// </summary>
        public bool Sucesso { get; set; }
        public string Mensagem { get; set; }
    }
}
