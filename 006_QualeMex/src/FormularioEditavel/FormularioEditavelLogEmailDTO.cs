/*
 * Records an e-mail entry against an editable form and a user, carrying both the foreign-key ids
 * and navigation objects that may be left null.
 */
using QualeMex.Base;
using QualeMex.Usuarios;


namespace QualeMex.FormularioEditavel
{
    public class FormularioEditavelLogEmailDTO : BaseDTO
    {
        public int IdFormularioEditavel { get; set; }
        public virtual FormularioEditavelDTO FormularioEditavel { get; set; }

        public int IdUsuario { get; set; }
        public virtual UsuarioDTO Usuario { get; set; }
        public string Email { get; set; }
    }
}
