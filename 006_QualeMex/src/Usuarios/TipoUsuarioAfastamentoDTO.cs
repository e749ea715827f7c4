/*
 * Named type scoped by IdEmpresa, with its remaining fields coming from BaseDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class TipoUsuarioAfastamentoDTO : BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
    }
}
