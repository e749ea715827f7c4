/*
 * Period record for a user: a type id and name, start and end DateTime values, a separate hour
 * string and an observation.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioAfastamentoDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public int IdTipoAfastamento { get; set; }
        public string TipoAfastamento { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string HoraAfastamento { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// IdTipoUsuarioAfastamento is a distinct int beside IdTipoAfastamento; both read 0 when
        /// unset.
        /// </summary>
        public int IdTipoUsuarioAfastamento { get; set; }
    }
}
