/*
 * Holds an IdiomaRepositorio created in the constructor and adds no operations beyond
 * BaseBusiness<IdiomaDTO>.
 */
using MibeTec.Base;
using QualeMex.Global;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class IdiomaBusiness : BaseBusiness<IdiomaDTO>
    {
        private readonly IdiomaRepositorio _idiomaRepositorio;

        public IdiomaBusiness()
        {
            _idiomaRepositorio = new IdiomaRepositorio();
        }
    }
}
