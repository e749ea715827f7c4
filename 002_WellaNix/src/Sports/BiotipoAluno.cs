/*
 * Stores a Peso and Altura pair for a required Aluno under a required Empresa.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class BiotipoAluno : BaseEntidade
    {
        /// <summary>
        /// Plain doubles with no unit or range enforced by the class.
        /// </summary>
        public double Peso { get; set; }
        public double Altura { get; set; }
        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

    }
}
