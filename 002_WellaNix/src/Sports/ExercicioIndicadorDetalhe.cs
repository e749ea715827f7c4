/*
 * Entity for a named detail under an ExercicioIndicador, with its own required IdEmpresa. Nothing
 * here checks that this Empresa matches the parent indicator's Empresa.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class  ExercicioIndicadorDetalhe : BaseEntidade
    {
        public String Nome { get; set; }
        public Int32 IdExercicioIndicador { get; set; }
        [ForeignKey("IdExercicioIndicador")]
        public virtual ExercicioIndicador ExercicioIndicador { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
       
    }
}
