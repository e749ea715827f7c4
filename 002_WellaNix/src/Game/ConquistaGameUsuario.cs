/*
 * Records that a user holds a given ConquistaGame, as a join row that carries both keys plus a
 * company key of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Game
{
    public class ConquistaGameUsuario : BaseEntidade
    {
        public int IdConquistaGame { get; set; }

        [ForeignKey("IdConquistaGame")]
        public virtual ConquistaGame ConquistaGame { get; set; }

        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// Stored separately from ConquistaGame.IdEmpresa, and nothing in this class requires the
        /// two values to match.
        /// </summary>
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
