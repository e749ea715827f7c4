/*
 * Join entity that assigns a Carro to a Usuario from a required DataInicio. A null DataFim leaves
 * the assignment without an end date.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioCarro : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdCarro { get; set; }
        [ForeignKey("IdCarro")]
        public virtual Carro Carro { get; set; }

        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
