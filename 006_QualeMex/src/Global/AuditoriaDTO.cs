/*
 * Records one audit entry: the before and after states as strings, plus the user, company and
 * functionality ids that scope it.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class AuditoriaDTO : BaseDTO
    {
        public string Antes { get; set; }
        public string Depois { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public int IdFuncionalidade { get; set; }
    }
}
