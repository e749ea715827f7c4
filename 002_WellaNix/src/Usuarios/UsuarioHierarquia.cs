/*
 * Self-referencing entity that ties a Usuario to a Superior Usuario over an optional date span.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioHierarquia : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        /// <summary>
        /// IdSuperior is nullable, so a row may hold a Usuario with no Superior. The ForeignKey
        /// attributes keep the two Usuario links apart.
        /// </summary>
        public int? IdSuperior { get; set; }
        [ForeignKey("IdSuperior")]
        public virtual Usuario Superior { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
