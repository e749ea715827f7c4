/*
 * Declares no members of its own, so every operation it offers is inherited from BaseRepositorio
 * for RespostaFacilitiesCronogramaTarefas.
 */
using System.Linq.Expressions;
using System.Data.Entity;
using BelreVik.Base;
using WellaNix.ServicosFacilities;
using ZenraVel.Funcoes;
using QualeMex.ServicosFacilities;

namespace BelreVik.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefasRepositorio : BaseRepositorio<RespostaFacilitiesCronogramaTarefas>
    { 

    }
}
