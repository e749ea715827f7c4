/*
 * Declares no members; all behaviour comes from
 * BaseRepositorio<ProgressoEtapaModuloCursoQuestionarioItem>.
 */
using WellaNix.Treinamento;
using BelreVik.Base;

namespace BelreVik.Treinamento
{
    public class ProgressoEtapaModuloCursoQuestionarioItemRepositorio : BaseRepositorio<ProgressoEtapaModuloCursoQuestionarioItem>
    {
    }
}
