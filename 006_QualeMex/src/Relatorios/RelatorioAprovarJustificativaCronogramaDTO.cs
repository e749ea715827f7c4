/*
 * Record for one justification row with every property marked CampoApp. Id is the only number; the
 * date and the task time stay as strings.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class RelatorioAprovarJustificativaCronogramaDTO
    {
        [CampoApp]
        public int Id { get; set; }        
        [CampoApp]
        public string DataReferencia { get; set; }        
        [CampoApp]
        public string Usuario { get; set; }        
        [CampoApp]
        public string Tarefa { get; set; }
        [CampoApp]
        public string TipoAgendaJustificativa { get; set; }
        [CampoApp]
        public string Justificativa { get; set; }
        /// <summary>
        /// Imagem is a string, so the image travels as text rather than as bytes.
        /// </summary>
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public string HorarioTarefa { get; set; }
    }
}
