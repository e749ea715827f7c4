/*
 * Join entity linking a Usuario to a Contato. Global.Contato resolves to WellaNix.Global.Contato
 * through the enclosing WellaNix namespace, since this file has no using for it.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioContato : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdContato { get; set; }
        [ForeignKey("IdContato")]
        public virtual Global.Contato Contato { get; set; }
    }
}
