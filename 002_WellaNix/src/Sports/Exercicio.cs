/*
 * Entity for an Exercicio with a Descricao, classified by required CategoriaTurma, TipoExercicio
 * and ObjetivoAula keys within one Empresa. ExercicioImagem, ExercicioIndicadorReferencia,
 * AgendaExercicioSports and PlanoAulaExercicio all refer to it through IdExercicio.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Exercicio : BaseEntidade
    {
        public String Descricao { get; set; }
       
        public Int32 IdCategoriaTurma { get; set; }
        [ForeignKey("IdCategoriaTurma")]
        public virtual CategoriaTurma CategoriaTurma { get; set; }
        public Int32 IdTipoExercicio { get; set; }
        [ForeignKey("IdTipoExercicio")]
        public virtual TipoExercicio TipoExercicio { get; set; }
        public Int32 IdObjetivoAula { get; set; }
        [ForeignKey("IdObjetivoAula")]
        public virtual ObjetivoAula ObjetivoAula { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
 
        

    }
}
