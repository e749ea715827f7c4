using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    /// <summary>
    /// Holds one row of a time-sheet mirror. Each row repeats the employee and sector data (name,
    /// role, CPF, PIS, registration, admission date, work card and series, cost centre, schedule,
    /// sector CNPJ and address) next to one day's Data, Dia, Periodo and four Registro slots. Every
    /// property is a string marked with CampoApp.
    /// </summary>
    public class EspelhoPontoEletronicoDTO : BaseDTO
    {
        [CampoApp]
        public string Empregado { get; set; }
        [CampoApp]
        public string Cargo { get; set; }
        /// <summary>
        /// CPF, PIS and the CNPJ are held as strings, so leading zeros and punctuation are kept as
        /// given.
        /// </summary>
        [CampoApp]
        public string CPF { get; set; }
        [CampoApp]
        public string Dia { get; set; }
        [CampoApp]
        public string Periodo { get; set; }
        [CampoApp]
        public string Data { get; set; }
        /// <summary>
        /// The day's records go into four fixed string slots, Registro1 to Registro4, rather than a
        /// list.
        /// </summary>
        [CampoApp]
        public string Registro1 { get; set; }
        [CampoApp]
        public string Registro2 { get; set; }
        [CampoApp]
        public string Registro3 { get; set; }
        [CampoApp]
        public string Registro4 { get; set; }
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
    }
}
