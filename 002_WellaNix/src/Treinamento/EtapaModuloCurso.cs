/*
 * Holds a step of a course module, with a name of up to 200 characters, a type from the Valor
 * table, a file reference, an order and a flag for depending on the previous step.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class EtapaModuloCurso : BaseEntidade
    {
        #region ModuloCurso
        public int IdModuloCurso { get; set; }
        [ForeignKey("IdModuloCurso")]
        public virtual WellaNix.Treinamento.ModuloCurso ModuloCurso { get; set; }
        #endregion ModuloCurso

        #region Nome
        [System.ComponentModel.DataAnnotations.MaxLength(200)]
        public string Nome { get; set; }
        #endregion Nome

        #region TipoEtapaModuloCurso
        /// <summary>
        /// Non-nullable, so every step must reference a type row in Valor.
        /// </summary>
        public int IdTipoEtapaModuloCurso { get; set; }
        [ForeignKey("IdTipoEtapaModuloCurso")]
        public virtual WellaNix.Global.Valor TipoEtapaModuloCurso { get; set; }
        #endregion TipoEtapaModuloCurso

        #region Arquivo
        public string Arquivo { get; set; }
        #endregion Arquivo

        #region Ordem
        public int Ordem { get; set; }
        #endregion Ordem

        #region DepedendeAnterior
        /// <summary>
        /// The name is kept as spelled, and renaming it changes the mapped column name under Entity
        /// Framework conventions.
        /// </summary>
        public bool DepedendeAnterior { get; set; }
        #endregion DepedendeAnterior
    }
}
