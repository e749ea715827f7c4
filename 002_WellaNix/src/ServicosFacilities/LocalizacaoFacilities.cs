/*
 * A described location owned by a required Empresa; Global.Empresa is written in full because this
 * file does not import that namespace.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class LocalizacaoFacilities : BaseEntidade
    {
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Global.Empresa Empresa { get; set; }
    }
}
