using WellaNix.Dalvifen;
using BelreVik.Base;

namespace MibeTec.Dalvifen
{
    /// <summary>
    /// Store with no members of its own; all persistence comes from BaseRepositorio for
    /// DalvifenUsuarioEscola.
    /// </summary>
    public class DalvifenUsuarioEscolaRepositorio : BaseRepositorio<DalvifenUsuarioEscola>
    {
    }
}
