/*
 * Entity holding one Imagem string and a GUID string for an Exercicio. An Exercicio may have
 * several of these rows.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ExercicioImagem : BaseEntidade
    {
        public Int32 IdExercicio { get; set; }
        [ForeignKey("IdExercicio")]
        public virtual Exercicio Exercicio { get; set; }
        public String GUID { get; set; }
        public String Imagem { get; set; }

    }
}
