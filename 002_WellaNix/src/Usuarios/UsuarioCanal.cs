/*
 * Join entity that assigns a Canal to a Usuario from a required DataInicio. DataFim is nullable,
 * so a null DataFim leaves the assignment with no end date.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioCanal : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdCanal { get; set; }
        [ForeignKey("IdCanal")]
        public virtual Canal Canal { get; set; }

        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
