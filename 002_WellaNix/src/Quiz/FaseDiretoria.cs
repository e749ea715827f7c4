/*
 * Links a quiz phase to a diretoria through two required integer foreign keys, in the same shape
 * as FaseCargo.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Cargos;

namespace WellaNix.Quiz
{
    public class FaseDiretoria : BaseEntidade
    {
        #region Fase
        public int IdFase { get; set; }
        [ForeignKey("IdFase")]
        public virtual WellaNix.Quiz.Fase Fase { get; set; }
        #endregion Fase

        #region Diretoria
        /// <summary>
        /// Non-nullable, so each link row must name a diretoria.
        /// </summary>
        public int IdDiretoria { get; set; }
        [ForeignKey("IdDiretoria")]
        public virtual WellaNix.Global.Diretoria Diretoria { get; set; }
        #endregion Diretoria
    }
}
