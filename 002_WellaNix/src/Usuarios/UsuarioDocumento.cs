/*
 * Join entity that links a Usuario to a Documento, whose type comes from the WellaNix.Sports
 * namespace imported here.
 */
using WellaNix.Base;
using WellaNix.Sports;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioDocumento : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdDocumento { get; set; }
        [ForeignKey("IdDocumento")]
        public virtual Documento Documento { get; set; }
    }
}
