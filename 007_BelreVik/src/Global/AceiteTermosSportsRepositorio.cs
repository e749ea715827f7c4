/*
 * Repository for AceiteTermosSports entities that relies entirely on inherited BaseRepositorio
 * members.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class AceiteTermosSportsRepositorio : BaseRepositorio<AceiteTermosSports>
    {
    }
}
