/*
 * Repository for DalvifenEscolaLocalidadeTurma; all its operations come from BaseRepositorio.
 */
using SydeRo;
using WellaNix.Dalvifen;
using BelreVik.Base;

namespace BelreVik.Dalvifen
{
	public class DalvifenEscolaLocalidadeTurmaRepositorio : BaseRepositorio<DalvifenEscolaLocalidadeTurma>
	{
	}
}
