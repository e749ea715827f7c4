/*
 * Holds one e-mail address and description linked to an editable form by id.
 */
using QualeMex.Base;

namespace QualeMex.FormularioEditavel
{
    public class FormularioEditavelEmailDTO : BaseDTO
    {
        public int IdFormularioEditavel { get; set; }
        public string Email { get; set; }
        public string Descricao { get; set; }
    }
}
