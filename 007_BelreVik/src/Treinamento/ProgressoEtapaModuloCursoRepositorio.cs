/*
 * AlterarProgresso only forwards the entity to the inherited Save; what Save does is defined in
 * BaseRepositorio.
 */
using WellaNix.Treinamento;
using BelreVik.Base;

namespace BelreVik.Treinamento
{
    public class ProgressoEtapaModuloCursoRepositorio : BaseRepositorio<ProgressoEtapaModuloCurso>
    {
        public void AlterarProgresso(ProgressoEtapaModuloCurso ProgressoEtapaModuloCurso)
        {
            Save(ProgressoEtapaModuloCurso);
        }
    }
}
