/*
 * Entity holding one Imagem string and a GUID string for a Treino. A Treino can have any number of
 * these rows.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class TreinoImagem : BaseEntidade
    {
        public Int32 IdTreino { get; set; }
        [ForeignKey("IdTreino")]
        public virtual Treino Treino { get; set; }
        public String GUID { get; set; }
        public String Imagem { get; set; }

    }
}
