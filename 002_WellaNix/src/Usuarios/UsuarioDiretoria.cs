/*
 * Join entity linking a Usuario to a Diretoria. Unlike UsuarioCargo, both DataInicio and DataFim
 * are nullable, so a row may carry no dates at all.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioDiretoria : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdDiretoria { get; set; }
        [ForeignKey("IdDiretoria")]
        public virtual Diretoria Diretoria { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
