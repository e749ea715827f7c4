/*
 * Named lookup scoped to a required Empresa; Aluno references it through the optional IdConvenio
 * key.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ConvenioMedico : BaseEntidade
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
