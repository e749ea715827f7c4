/*
 * Carries one deslocamento: arrival and departure dates and hours as strings, a reference date, a
 * GUID, an observation, a status id and a colour, together with its LocalIntermediarioDTO points.
 * The approval fields and IdUsuario have no CampoApp marker, unlike the rest.
 */
using System.Collections.Generic;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class DeslocamentoDTO : BaseDTO
    {
        [CampoApp]
        public string DataChegada { get; set; }
        [CampoApp]
        public string HoraChegada { get; set; }
        [CampoApp]
        public string DataSaida { get; set; }
        [CampoApp]
        public string HoraSaida { get; set; }
        [CampoApp]
        public string DataReferencia { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        [CampoApp]
        public int IdStatusLocalIntermediario { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        /// <summary>
        /// Nullable, so having no approval type (null) stays distinct from type id 0.
        /// </summary>
        public int? IdTipoDeslocamentoAprovacao { get; set; }
        public string ObservacaoAprovacao { get; set; }
        public int IdUsuario { get; set; }

        /// <summary>
        /// This list is virtual and has no initializer, so it is null until assigned.
        /// </summary>
        [CampoApp]
        public virtual List<LocalIntermediarioDTO> ListaLocalIntermediario { get; set; }
    }
}
