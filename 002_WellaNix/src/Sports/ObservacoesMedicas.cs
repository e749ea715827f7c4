/*
 * Records a Descricao text for one Aluno against one Doenca within one Empresa; all three keys are
 * required ints, so none of the links may be left empty.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ObservacoesMedicas : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdDoenca { get; set; }

        [ForeignKey("IdDoenca")]
        public virtual Doenca Doenca { get; set; }

        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
