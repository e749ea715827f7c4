/*
 * Links a user and a client within an agenda, with an int functionality type and an OrdemVisita
 * position, every member marked CampoApp.
 */
using QualeMex.Base;
using QualeMex.Clientes;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Usuarios
{
    public class UsuarioClienteAgendaDTO : BaseDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public int IdAgenda { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdUsuario { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdCliente { get; set; }
        [ZenraVel.Atributos.CampoApp]
        public int IdTipoFuncionalidade { get; set; }
        /// <summary>
        /// OrdemVisita reads 0 when not set.
        /// </summary>
        [ZenraVel.Atributos.CampoApp]
        public int OrdemVisita { get; set; }
    }
}
