/*
 * A timeline event for a subordinate user: event type, the user's id and name, cargo, coordinates
 * and date, plus a list of detail records.
 */
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.MeusResultados
{
    public class LinhaTempoSubordinadosDTO
    {
        [CampoApp]
        public string TipoLinhaTempo { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        /// <summary>
        /// Latitude and Longitude are decimals, so an unset value reads as 0 and cannot be told
        /// apart from a real zero coordinate.
        /// </summary>
        [CampoApp]
        public decimal Latitude { get; set; }
        [CampoApp]
        public decimal Longitude { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public List<LinhaTempoSubordinadosDetalheDTO> ListaLinhaTempoSubordinadosDetalhe { get; set; }

    }
}
