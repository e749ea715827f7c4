/*
 * Named entry scoped to a required Empresa and classified by a required Valor via IdTipoDoenca;
 * ObservacoesMedicas rows reference it.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Doenca : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdTipoDoenca { get; set; }

        [ForeignKey("IdTipoDoenca")]
        public virtual Valor TipoDoenca { get; set; }
    }
}
