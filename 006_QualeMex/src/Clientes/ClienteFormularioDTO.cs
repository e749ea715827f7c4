/*
 * Ties a client to a form and a segment through three plain ids, each of which reads 0 when unset.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Clientes
{
    public class ClienteFormularioDTO : BaseDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int IdSegmento { get; set; }
    }
}
