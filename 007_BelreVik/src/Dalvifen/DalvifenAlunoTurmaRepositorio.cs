/*
 * Repository for DalvifenAlunoTurma; all its operations come from BaseRepositorio.
 */
using SydeRo;
using WellaNix.Dalvifen;
using BelreVik.Base;

namespace BelreVik.Dalvifen
{
	public class DalvifenAlunoTurmaRepositorio : BaseRepositorio<DalvifenAlunoTurma>
	{
	}
}
