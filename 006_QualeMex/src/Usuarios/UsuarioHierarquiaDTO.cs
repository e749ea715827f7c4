/*
 * Dated link from a user to a superior; IdSuperior, DataInicio and DataFim are all nullable, so an
 * open-ended link can leave DataFim null.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Usuarios
{
    public class UsuarioHierarquiaDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public Nullable<int> IdSuperior { get; set; }
        public Nullable<DateTime> DataInicio { get; set; }
        public Nullable<DateTime> DataFim { get; set; }
    }
}
