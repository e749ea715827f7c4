/*
 * Holds a course module with a name capped at 200 characters, tied to its course by a required
 * key.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class ModuloCurso : BaseEntidade
    {
        #region Nome
        [System.ComponentModel.DataAnnotations.MaxLength(200)]
        public string Nome { get; set; }
        #endregion Nome

        #region Curso
        public int IdCurso { get; set; }
        [ForeignKey("IdCurso")]
        public virtual WellaNix.Treinamento.Curso Curso { get; set; }
        #endregion Curso
    }
}
