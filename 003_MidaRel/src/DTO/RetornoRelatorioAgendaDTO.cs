/*
 * One row of the agenda report as sent to the client, filled by Funcoes.TrataCamposAgenda. CheckIn
 * and CheckOut are nullable so rows without those times can still be mapped; every property
 * carries CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace MidaRel.DTO
{
    /// <summary>
    /// Classe de DTO RetornoRelatorioAgendaDTO
    /// </summary>
    public class RetornoRelatorioAgendaDTO
    {
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Escola { get; set; }
        [CampoApp]
        public string Status { get; set; }
        [CampoApp]
        public DateTime? CheckIn { get; set; }
        [CampoApp]
        public DateTime? CheckOut { get; set; }
        [CampoApp]
        public string Justificativa { get; set; }
    }
}
