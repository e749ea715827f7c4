/*
 * Declares a repository over ProcessoAtividadeQuestionario that has only the members of
 * BaseRepositorio.
 */
using WellaNix.Atividades;
using BelreVik.Base;

namespace BelreVik.Atividades
{
    public class ProcessoAtividadeQuestionarioRepositorio : BaseRepositorio<ProcessoAtividadeQuestionario>
    {
        
    }
}
