/*
 * Holds one day of a time sheet keyed by CPF and date. It has named punches (entrada, lunch out
 * and back, saida, overtime start and end), leave type, occurrences, weekday, hours worked, HE50,
 * HE70 and HE100, night additional, lateness, and counts of atestados and faltas. Unlike
 * EspelhoPontoEletronicoDTO, it names each punch instead of numbering Registro slots, has no
 * employee header fields, and does not extend BaseDTO.
 */
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
     public class EspelhoPontoEletronicoV3DTO
    {
        [CampoApp]
        public string CPF { get; set; }
        [CampoApp]
        public string Dia { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Entrada { get; set; }
        [CampoApp]
        public string SaidaAlmoco { get; set; }
        [CampoApp]
        public string VoltaAlmoco { get; set; }
        [CampoApp]
        public string Saida { get; set; }
        [CampoApp]
        public string HoraExtra { get; set; }
        [CampoApp]
        public string TerminoHoraExtra { get; set; }
        [CampoApp]
        public string TipoAfastamento { get; set; }
        [CampoApp]
        public string Ocorrencias { get; set; }
        [CampoApp]
        public string DiaSemana { get; set; }
        [CampoApp]
        public string HorasTrabalhadas { get; set; }
        [CampoApp]
        public string HE50 { get; set; }
        [CampoApp]
        public string HE70 { get; set; }
        [CampoApp]
        public string HE100 { get; set; }
        /// <summary>
        /// Atestados and Faltas are the only int fields, so they default to 0 while every other
        /// field defaults to null.
        /// </summary>
        [CampoApp]
        public int Atestados { get; set; }
        [CampoApp]
        public int Faltas { get; set; }
        [CampoApp]
        public string Atrasos { get; set; }
        [CampoApp]
        public string AdicionalNoturno { get; set; }
    }
}
