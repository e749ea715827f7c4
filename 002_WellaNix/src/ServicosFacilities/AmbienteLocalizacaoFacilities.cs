/*
 * An ambiente described by text inside a required LocalizacaoFacilities. The ForeignKey string
 * must match the IdLocalizacaoFacilities property name exactly, because renaming one without the
 * other breaks the mapping.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class AmbienteLocalizacaoFacilities : BaseEntidade
    {
        public string Descricao { get; set; }

        public int IdLocalizacaoFacilities { get; set; }

        [ForeignKey("IdLocalizacaoFacilities")]
        public virtual LocalizacaoFacilities LocalizacaoFacilities { get; set; }
    }
}
