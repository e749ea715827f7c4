/*
 * Links a media item to a rede from WellaNix.Clientes through two required integer foreign keys,
 * one row per pairing.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class MidiaRede : BaseEntidade
    {
        #region Midia
        public int IdMidia { get; set; }
        [ForeignKey("IdMidia")]
        public virtual WellaNix.Treinamento.Midia Midia { get; set; }
        #endregion Midia

        #region Rede
        public int IdRede { get; set; }
        [ForeignKey("IdRede")]
        public virtual WellaNix.Clientes.Rede Rede { get; set; }
        #endregion Rede
    }
}
