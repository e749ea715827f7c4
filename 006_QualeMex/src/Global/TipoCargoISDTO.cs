/*
 * Adds a single role name to whatever BaseDTO carries.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    public class TipoCargoISDTO : BaseDTO
    {
        public string Nome { get; set; }
    }

}
