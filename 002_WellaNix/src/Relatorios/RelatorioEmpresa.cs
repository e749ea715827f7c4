/*
 * Configures a report entry for an Empresa, tying a description to a TipoRelatorio from Valor and
 * to a Funcionalidade.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Areas;
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RelatorioEmpresa : BaseEntidade
    {
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// TipoRelatorio here resolves to Valor, not to the TipoRelatorio entity class in this
        /// namespace.
        /// </summary>
        public int IdTipoRelatorio { get; set; }
        [ForeignKey("IdTipoRelatorio")]
        public virtual Valor TipoRelatorio { get; set; }

        public int IdFuncionalidade { get; set; }
        [ForeignKey("IdFuncionalidade")]
        public virtual Funcionalidade Funcionalidade { get; set; }
    }
}
