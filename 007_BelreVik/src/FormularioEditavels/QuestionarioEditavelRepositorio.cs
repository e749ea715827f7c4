/*
 * Repository for QuestionarioEditavel entities; it adds nothing to the inherited BaseRepositorio
 * behaviour.
 */
using BelreVik.Base;
using WellaNix.Formularios;

namespace BelreVik.FormularioEditavels
{
    public class QuestionarioEditavelRepositorio : BaseRepositorio<QuestionarioEditavel>
    {
    }
}
