/*
 * Entity for a TesteTacticUp with a Codigo string and a URLTeste string for one Aluno, whose
 * status is a Valor row. Both keys are required.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TesteTacticUp : BaseEntidade
    {
        public String Codigo { get; set; }
        public Int32 IdAluno { get; set; }
        [ForeignKey("IdAluno")]
        public virtual Aluno Aluno { get; set; }
        public Int32 IdTipoStatusTesteTacticUp { get; set; }
        [ForeignKey("IdTipoStatusTesteTacticUp")]
        public virtual Valor TipoStatusTesteTacticUp { get; set; }
        public String URLTeste { get; set; }
       
    }
}
