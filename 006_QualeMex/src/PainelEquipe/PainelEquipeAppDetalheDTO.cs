/*
 * Holds one labelled detail row for a user: a Tipo and IdTipo pair, a display name NomeTipo, a
 * string Valor and an int Ordem.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PainelEquipe
{
    public class PainelEquipeAppDetalheDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Tipo { get; set; }
        [CampoApp]
        public int IdTipo { get; set; }
        [CampoApp]
        public string NomeTipo { get; set; }
        [CampoApp]
        public string Valor { get; set; }
        /// <summary>
        /// Ordem is a plain int that defaults to 0. Nothing in this type makes it unique or sorts
        /// rows by it.
        /// </summary>
        [CampoApp]
        public int Ordem { get; set; }
    }
}
