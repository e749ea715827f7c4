/*
 * Entity for a DataInicio-to-DataFim period of one Usuario. The period is classified by an
 * optional Valor TipoAfastamento and an optional TipoUsuarioAfastamento.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioAfastamento : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// The two classifications are independent and nullable, so either, both or neither may be
        /// set.
        /// </summary>
        public int? IdTipoAfastamento { get; set; }
        [ForeignKey("IdTipoAfastamento")]
        public virtual Valor TipoAfastamento { get; set; }

        /// <summary>
        /// Both dates are required, but nothing here keeps DataFim on or after DataInicio.
        /// </summary>
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string HoraAfastamento { get; set; }
        public string Observacao { get; set; }

        public int? IdTipoUsuarioAfastamento { get; set; }
        [ForeignKey("IdTipoUsuarioAfastamento")]
        public virtual TipoUsuarioAfastamento TipoUsuarioAfastamento { get; set; }
    }
}
