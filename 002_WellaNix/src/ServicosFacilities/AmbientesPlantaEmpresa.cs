/*
 * Places an ambiente on an empresa's planta using Top and Left, both stored as text rather than
 * numbers.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class AmbientesPlantaEmpresa : BaseEntidade
    {
        public string Top { get; set; }

        public string Left { get; set; }

        public int IdAmbienteLocalizacaoFacilities { get; set; }

        [ForeignKey("IdAmbienteLocalizacaoFacilities")]
        public virtual AmbienteLocalizacaoFacilities AmbienteLocalizacaoFacilities { get; set; }

        /// <summary>
        /// Optional direct link to a LocalizacaoFacilities, alongside the required ambiente, which
        /// has its own LocalizacaoFacilities; nothing in this class keeps the two pointing at the
        /// same place.
        /// </summary>
        public int? IdLocalizacaoFacilities { get; set; }

        [ForeignKey("IdLocalizacaoFacilities")]
        public virtual LocalizacaoFacilities LocalizacaoFacilities { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
