/*
 * Join entity that links a Usuario to a Cliente. UsuarioClienteAgenda refers to these rows through
 * IdUsuarioCliente.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioCliente : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
