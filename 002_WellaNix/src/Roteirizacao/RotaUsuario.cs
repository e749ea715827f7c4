/*
 * Links a route to a user through two required integer foreign keys, one row per assignment.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Roteirizacao
{
    public class RotaUsuario : BaseEntidade
    {
        #region Rota
        public int IdRota { get; set; }
        [ForeignKey("IdRota")]
        public virtual WellaNix.Roteirizacao.Rota Rota { get; set; }
        #endregion Rota

        #region Usuario
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion Usuario
    }
}
