/*
 * Links a media item to a cargo through two required integer foreign keys, one row per pairing.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class MidiaCargo : BaseEntidade
    {
        #region Midia
        public int IdMidia { get; set; }
        [ForeignKey("IdMidia")]
        public virtual Midia Midia { get; set; }
        #endregion Midia

        #region Cargo
        public int IdCargo { get; set; }
        [ForeignKey("IdCargo")]
        public virtual WellaNix.Cargos.Cargo Cargo { get; set; }
        #endregion Cargo
    }
}
