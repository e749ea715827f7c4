/*
 * Repository for ProcessoAtividadeQuestionarioItem that relies only on BaseRepositorio and
 * declares no members.
 */
using WellaNix.Atividades;
using BelreVik.Base;

namespace BelreVik.Atividades
{
    public class ProcessoAtividadeQuestionarioItemRepositorio : BaseRepositorio<ProcessoAtividadeQuestionarioItem>
    {
    }
}
