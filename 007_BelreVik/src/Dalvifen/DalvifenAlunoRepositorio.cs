using SydeRo;
using WellaNix.Dalvifen;
using BelreVik.Base;

namespace BelreVik.Dalvifen
{
	/// <summary>
	/// Storage for Dalvifen student records; it has only the base operations.
	/// </summary>
	public class DalvifenAlunoRepositorio : BaseRepositorio<DalvifenAluno>
	{
	}
}
