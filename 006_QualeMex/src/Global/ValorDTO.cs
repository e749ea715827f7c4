/*
 * One value within a domain: name and description, the id of its domain, and a Dominio object that
 * lacks CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class ValorDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdDominio { get; set; }
        public DominioDTO Dominio { get; set; }
    }
}
