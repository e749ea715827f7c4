/*
 * Repository for AceiteTermos entities that uses only the inherited BaseRepositorio behavior.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class AceiteTermosRepositorio : BaseRepositorio<AceiteTermos>
    {

    }
}
