using SydeRo;
using WellaNix.Dalvifen;
using BelreVik.Base;

namespace BelreVik.Dalvifen
{
	/// <summary>
	/// Storage for Dalvifen calendar records; it has only the base operations.
	/// </summary>
	public class DalvifenCalendarioRepositorio : BaseRepositorio<DalvifenCalendario>
	{
	}
}
