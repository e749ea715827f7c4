using SydeRo;
using WellaNix.Dalvifen;
using BelreVik.Base;

namespace BelreVik.Dalvifen
{
	/// <summary>
	/// Storage for Dalvifen users; it has only the base operations.
	/// </summary>
	public class DalvifenUsuarioRepositorio : BaseRepositorio<DalvifenUsuario>
	{
	}
}
