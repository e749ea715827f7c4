/*
 * Record derived from BaseDTO for one task, pointing to its schedule through
 * IdFacilitiesCronograma. CampoApp covers the members up to HorarioTermino but not the ones after
 * it.
 */
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class FacilitiesCronogramaTarefasDTO : BaseDTO
    {
        [CampoApp]
        public int IdFacilitiesCronograma { get; set; }        
        [CampoApp]
        public int IdFacilitiesCronogramaTarefaAgenda { get; set; }        
        [CampoApp]
        public string QRCode { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string Periodo { get; set; }
        [CampoApp]
        public string DiaSemana { get; set; }
        [CampoApp]
        public decimal Metragem { get; set; }
        [CampoApp]
        public string Arquivo { get; set; }
        /// <summary>
        /// IdTipoDiaSemana holds at most one id and may be null, while IdTipoDiaSemanas holds
        /// several. The array has no initializer and is null until assigned.
        /// </summary>
        [CampoApp]
        public int? IdTipoDiaSemana { get; set; }
        [CampoApp]
        public int[] IdTipoDiaSemanas { get; set; }
        [CampoApp]
        public string Horario { get; set; }
        [CampoApp]
        public string Tipo { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        [CampoApp]
        public string HorarioInicio { get; set; }
        [CampoApp]
        public string HorarioTermino { get; set; }
        /// <summary>
        /// IdUsuario is the only nullable id here. IdFormulario and the two localization ids read
        /// as 0 when unset.
        /// </summary>
        public int? IdUsuario { get; set; }
        public int IdFormulario { get; set; }
        public string Justificativa { get; set; }
        public int IdAmbienteLocalizacaoFacilities { get; set; }
        public int IdLocalizacaoFacilities { get; set; }
        public string TempoMedio { get; set; }
    }
}
