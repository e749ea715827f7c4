/*
 * Describes an environment within a facilities location, holding the location id and a navigation
 * object that may be null.
 */
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class AmbienteLocalizacaoFacilitiesDTO : BaseDTO
    {
        public string Descricao { get; set; }
        public int IdLocalizacaoFacilities { get; set; }
        public virtual LocalizacaoFacilitiesDTO LocalizacaoFacilities { get; set; }

    }
}
