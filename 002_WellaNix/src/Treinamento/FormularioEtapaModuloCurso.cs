/*
 * Links a form to a course module step through two required integer foreign keys, so several rows
 * can attach forms to the same step.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Treinamento
{
    public class FormularioEtapaModuloCurso : BaseEntidade
    {
        #region Formulario
        public int IdFormulario { get; set; }
        [ForeignKey("IdFormulario")]
        public virtual WellaNix.Formularios.Formulario Formulario { get; set; }
        #endregion Formulario

        #region EtapaModuloCurso
        public int IdEtapaModuloCurso { get; set; }
        [ForeignKey("IdEtapaModuloCurso")]
        public virtual WellaNix.Treinamento.EtapaModuloCurso EtapaModuloCurso { get; set; }
        #endregion EtapaModuloCurso
    }
}
