/*
 * Links a user to a client by ids marked CampoApp and carries the ClienteDTO unmarked; the nested
 * object is null unless set.
 */
using QualeMex.Base;
using QualeMex.Clientes;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Usuarios
{
    public class UsuarioClienteDTO : BaseDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdCliente { get; set; }
        public ClienteDTO Cliente { get; set; }
    }
}
