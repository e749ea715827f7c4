/*
 * Entity that pairs a required Usuario with a GUID string. The class itself sets no expiry and no
 * uniqueness.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class ResetSenha : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public string GUID { get; set; }
    }
}
