/*
 * Defines a named report type per Empresa, classified by a TipoFuncionalidade from Valor.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class TipoRelatorio : BaseEntidade
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        /// <summary>
        /// This classifier points at Valor, while RelatorioEmpresa uses a Funcionalidade entity
        /// instead.
        /// </summary>
        public int IdTipoFuncionalidade { get; set; }
        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }
    }
}
