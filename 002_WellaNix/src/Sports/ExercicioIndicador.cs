/*
 * Entity for a named ExercicioIndicador per Empresa. ExercicioIndicadorDetalhe rows sit under it
 * through IdExercicioIndicador.
 */
using WellaNix.Base;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ExercicioIndicador : BaseEntidade
    {
        public String Nome { get; set; }
        public Int32 IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
     
    }
}
