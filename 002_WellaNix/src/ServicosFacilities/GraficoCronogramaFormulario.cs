/*
 * Ties a described chart entry to a required Formulario and Empresa.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Formularios;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class GraficoCronogramaFormulario : BaseEntidade
    {
        public string Descricao { get; set; }

        public int IdFormulario { get; set; }

        [ForeignKey("IdFormulario")]
        public virtual Formulario Formulario { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// TipoCronograma is a nullable plain int with no ForeignKey, so it is not mapped as a
        /// relationship and nothing here checks its values.
        /// </summary>
        public int? TipoCronograma { get; set; }


    }
}
