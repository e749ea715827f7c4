/*
 * Declares no members; all behaviour comes from BaseRepositorio<RotaResposta>.
 */
using WellaNix.Roteirizacao;
using BelreVik.Base;

namespace BelreVik.Roteirizacao
{
    public class RotaRespostaRepositorio : BaseRepositorio<RotaResposta>
    {
    }
}
