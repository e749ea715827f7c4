/*
 * Join entity linking a Usuario to an Endereco. Usuario.ListaUsuarioEndereco collects these rows,
 * so one Usuario can hold several addresses.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioEndereco : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdEndereco { get; set; }
        [ForeignKey("IdEndereco")]
        public virtual Endereco Endereco { get; set; }
    }
}
