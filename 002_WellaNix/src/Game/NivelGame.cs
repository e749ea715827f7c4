/*
 * Describes a game level for one company as a decimal score band from PontuacaoMinima to
 * PontuacaoMaxima, with the level's label taken from the Valor row named by IdTipoNivel.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Game
{
    public class NivelGame : BaseEntidade
    {
        public decimal PontuacaoMinima { get; set; }

        public decimal PontuacaoMaxima { get; set; }

        public int IdTipoNivel { get; set; }

        [ForeignKey("IdTipoNivel")]
        public virtual Valor TipoNivel { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
