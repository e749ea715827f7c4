/*
 * Join entity that assigns a Cargo to a Usuario from a required DataInicio. A null DataFim leaves
 * it open-ended, and Usuario.ListaUsuarioCargo collects these rows.
 */
using WellaNix.Base;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioCargo : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual Cargo Cargo { get; set; }

        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
    }
}
