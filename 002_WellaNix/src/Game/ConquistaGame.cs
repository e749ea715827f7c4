/*
 * Defines an achievement that a company can grant, placed in a decimal score band from
 * PontuacaoMinima to PontuacaoMaxima and classified by the Valor legend row named by
 * IdTipoConquista.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Game
{
    public class ConquistaGame : BaseEntidade
    {
        public decimal PontuacaoMinima { get; set; }

        public decimal PontuacaoMaxima { get; set; }

        public int Numero { get; set; }

        public int IdTipoConquista { get; set; }

        [ForeignKey("IdTipoConquista")]
        public virtual Valor TipoConquista { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
