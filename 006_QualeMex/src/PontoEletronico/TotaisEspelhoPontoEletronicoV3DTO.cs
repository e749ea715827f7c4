/*
 * Timesheet summary for one employee over a period. It holds the list of daily
 * EspelhoPontoEletronicoV3DTO entries, the employee's identity and registration details, sector
 * and schedule, and the period totals. Every property carries CampoApp.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.PontoEletronico
{
    public class TotaisEspelhoPontoEletronicoV3DTO : QualeMex.Base.BaseDTO
    {
        /// <summary>
        /// The daily entries; no code in this class derives the totals below from them, so the list
        /// and the totals are filled separately.
        /// </summary>
        [CampoApp]
        public List<EspelhoPontoEletronicoV3DTO> ListaPonto { get; set; }
        [CampoApp]
        public string Periodo { get; set; }
        [CampoApp]
        public string Empregado { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        /// <summary>
        /// CPF and PIS are strings, so leading zeros survive.
        /// </summary>
        [CampoApp]
        public string CPF { get; set; }
        [CampoApp]
        public string PIS { get; set; }
        [CampoApp]
        public string Matricula { get; set; }
        [CampoApp]
        public string DataAdmissao { get; set; }
        [CampoApp]
        public string Setor { get; set; }
        [CampoApp]
        public string SetorCNPJ { get; set; }
        [CampoApp]
        public string SetorEndereco { get; set; }
        [CampoApp]
        public string TipoAfastamento { get; set; }
        [CampoApp]
        public string CarteiraTrabalho { get; set; }
        [CampoApp]
        public string Serie { get; set; }
        [CampoApp]
        public string CentroCusto { get; set; }
        [CampoApp]
        public string HorarioTrabalho { get; set; }
        /// <summary>
        /// Totals are strings rather than numbers, so their hour format is fixed by whoever fills
        /// them, and they cannot be summed without parsing.
        /// </summary>
        [CampoApp]
        public string TotalHorasTrabalhadas { get; set; }
        [CampoApp]
        public string TotalHE50 { get; set; }
        [CampoApp]
        public string TotalHE70 { get; set; }
        [CampoApp]
        public string TotalHE100 { get; set; }
        [CampoApp]
        public string TotalAtestados { get; set; }
        [CampoApp]
        public string TotalFaltas { get; set; }
        [CampoApp]
        public string TotalAtrasos { get; set; }
        [CampoApp]
        public string AdicionalNoturno { get; set; }
    }
}
