/*
 * Declares a repository over ProcessoAtividade that has only the members of BaseRepositorio.
 */
using WellaNix.Atividades;
using BelreVik.Base;

namespace BelreVik.Atividades
{
    public class ProcessoAtividadeRepositorio : BaseRepositorio<ProcessoAtividade>
    {

    }
}
