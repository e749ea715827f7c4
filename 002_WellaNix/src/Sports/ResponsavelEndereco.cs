/*
 * Join entity linking a Responsavel to an Endereco; Responsavel exposes these rows through
 * ListaResponsavelEndereco, and both keys are required.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ResponsavelEndereco : BaseEntidade
    {

        public int IdResponsavel { get; set; }

        [ForeignKey("IdResponsavel")]
        public virtual Responsavel Responsavel { get; set; }

        public int IdEndereco { get; set; }

        [ForeignKey("IdEndereco")]
        public virtual Endereco Endereco { get; set; }
    }
}
