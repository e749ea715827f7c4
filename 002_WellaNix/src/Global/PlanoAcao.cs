/*
 * Action plan with a description, a deadline and a Valor status, linking a user to a subordinate
 * user.
 */
using WellaNix.Base;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class PlanoAcao : BaseEntidade
    {
        public string Descricao { get; set; }
        public DateTime DataLimite { get; set; }
        /// <summary>
        /// This int is the foreign key for StatusPlanoAcao, so it must hold an existing Valor id,
        /// not a free status number.
        /// </summary>
        public int Status { get; set; }
        [ForeignKey("Status")]
        public virtual Valor StatusPlanoAcao { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// Two Usuario navigations exist, and each ForeignKey attribute keeps its own key paired
        /// with the right one.
        /// </summary>
        public int IdUsuarioSubordinado { get; set; }
        [ForeignKey("IdUsuarioSubordinado")]
        public virtual Usuario UsuarioSubordinado { get; set; }

        public string GUID { get; set; }
    }
}
