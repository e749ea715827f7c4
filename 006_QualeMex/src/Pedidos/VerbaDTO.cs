/*
 * Pairs a decimal Valor with IdUsuario, Mes, Ano and IdTipoVerba, alongside IdUsuarioLogado and
 * IdEmpresa; no property carries CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class VerbaDTO : BaseDTO
    {
        public int IdUsuarioLogado { get; set; }

        public int IdEmpresa { get; set; }

        public int IdUsuario { get; set; }

        public int Mes { get; set; }

        public int Ano { get; set; }

        public int IdTipoVerba { get; set; }

        public decimal Valor { get; set; }
    }
}
