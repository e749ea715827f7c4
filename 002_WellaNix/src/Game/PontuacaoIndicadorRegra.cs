/*
 * Attaches one rule to a PontuacaoIndicador: an integer quantity, the decimal points it yields and
 * a Cumulativo flag. Several rows may point to the same indicator.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Game
{
    public class PontuacaoIndicadorRegra : BaseEntidade
    {
        public int IdPontuacaoIndicador { get; set; }
        [ForeignKey("IdPontuacaoIndicador")]
        public virtual PontuacaoIndicador PontuacaoIndicador { get; set; }

        public int Quantidade { get; set; }
        public decimal Pontos { get; set; }
        public bool Cumulativo { get; set; }
    }
}
