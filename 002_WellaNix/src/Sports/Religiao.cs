/*
 * Named lookup whose Empresa link is optional through a nullable key; Aluno refers to it via
 * IdReligiao.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Religiao : BaseEntidade
    {
        [MaxLength(200)]
        public string Nome { get; set; }
        public int? IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
