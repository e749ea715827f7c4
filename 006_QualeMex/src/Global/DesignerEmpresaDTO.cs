/*
 * Per-company look: IdEmpresa, a Logo string and five color strings, none marked [CampoApp].
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class DesignerEmpresaDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Logo { get; set; }

        public string Primary { get; set; }
        public string PrimaryDark { get; set; }
        public string Accent { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }

    }
}
