/*
 * Configures an automatic email report per Empresa, recording which TipoRelatoriosAutomaticosEmail
 * to send, how often through a TipoFrequencia from Valor, and the Para value.
 */
namespace WellaNix.Relatorios
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RelatoriosAutomaticosEmail : BaseEntidade
    {
        public int IdTipoRelatoriosAutomaticosEmail { get; set; }
        [ForeignKey("IdTipoRelatoriosAutomaticosEmail")]
        public virtual TipoRelatoriosAutomaticosEmail TipoRelatoriosAutomaticosEmail { get; set; }

        public int IdTipoFrequencia { get; set; }
        [ForeignKey("IdTipoFrequencia")]
        public virtual Valor TipoFrequencia { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Para is one string with no format or length rule here.
        /// </summary>
        public string Para { get; set; }
    }
}
