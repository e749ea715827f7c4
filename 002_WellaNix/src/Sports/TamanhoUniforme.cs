/*
 * Named lookup, capped at 200 characters, scoped to a required Empresa; Aluno references it
 * through its optional IdTamanhoUniforme.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TamanhoUniforme : BaseEntidade
    {
        [MaxLength(200)]
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
