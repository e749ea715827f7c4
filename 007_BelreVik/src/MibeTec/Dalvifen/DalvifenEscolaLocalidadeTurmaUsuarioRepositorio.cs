using WellaNix.Dalvifen;
using BelreVik.Base;
namespace MibeTec.Dalvifen
{
    /// <summary>
    /// Store with no members of its own; all persistence comes from BaseRepositorio for
    /// DalvifenEscolaLocalidadeTurmaUsuario.
    /// </summary>
    public class DalvifenEscolaLocalidadeTurmaUsuarioRepositorio : BaseRepositorio<DalvifenEscolaLocalidadeTurmaUsuario>
    {
    }
}
