/*
 * Job position with a name, description, company id and type id, plus the type itself as a
 * ValorDTO.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;

namespace QualeMex.Cargos
{
    public class CargoDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        public string Descricao { get; set; }

        [CampoApp]
        public int IdTipoCargo { get; set; }

        public int IdEmpresa { get; set; }

        public ValorDTO TipoCargo { get; set; }
    }
}
