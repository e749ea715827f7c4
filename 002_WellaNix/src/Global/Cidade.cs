/*
 * Entity for a city that points to its state through IdEstado, which the ForeignKey attribute
 * binds to the Estado navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A city of a state.
    /// </summary>
    public class Cidade : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdEstado { get; set; }
        [ForeignKey("IdEstado")]
        public virtual Estado Estado { get; set; }
    }
}
