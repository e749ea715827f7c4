/*
 * Per-Aluno line of a Chamada, holding two boolean flags and a GUID string.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ChamadaAluno : BaseEntidade
    {
        public int IdChamada { get; set; }

        [ForeignKey("IdChamada")]
        public virtual Chamada Chamada { get; set; }

        public int IdAluno { get; set; }

        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }

        /// <summary>
        /// Presente and Ausente are independent booleans; this class does not keep them mutually
        /// exclusive.
        /// </summary>
        public bool Presente { get; set; }
        public bool Ausente { get; set; }
        public string GUID { get; set; }
    }
}
