/*
 * Carries one user's acceptance record: the user id, the IP as text and two IMEI strings, on top
 * of whatever BaseDTO carries.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class AceiteTermosDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public string IP { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
    }

}
