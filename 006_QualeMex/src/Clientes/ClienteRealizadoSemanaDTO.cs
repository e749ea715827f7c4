/*
 * An app row pairing a count, Qtde, with a form type id, a form id and a client id, all plain ints
 * tagged CampoApp.
 */
using ZenraVel.Atributos;


namespace QualeMex.Clientes
{
    public class ClienteRealizadoSemanaDTO
    {
        [CampoApp]
        public int Qtde { get; set; }
        [CampoApp]
        public int IdTipoFormulario { get; set; }
        [CampoApp]
        public int IdFormulario { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
    }
}
