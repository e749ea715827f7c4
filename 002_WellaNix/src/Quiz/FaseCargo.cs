/*
 * Links a quiz phase to a cargo through two required integer foreign keys, one row per pairing.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Quiz
{
    public class FaseCargo : BaseEntidade
    {
        #region Fase
        public int IdFase { get; set; }
        [ForeignKey("IdFase")]
        public virtual WellaNix.Quiz.Fase Fase { get; set; }
        #endregion Fase

        #region Cargo
        public int IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual WellaNix.Cargos.Cargo Cargo { get; set; }
        #endregion Cargo
    }
}
