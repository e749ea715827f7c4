/*
 * Join entity linking a Usuario to a Regional and listed in Usuario.ListaUsuarioRegional. Both
 * DataInicio and DataFim are nullable, so a row may have no start or end date.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioRegional : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
