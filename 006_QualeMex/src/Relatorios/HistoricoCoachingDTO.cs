/*
 * Record of one entry per user and IdAvaliacao, with every property marked CampoApp. DataInclusao
 * and Nota are kept as strings.
 */
using ZenraVel.Atributos;


namespace QualeMex.Relatorios
{
    public class HistoricoCoachingDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Nome { get; set; } 
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public string GUIDAvaliacao  { get; set; }
        [CampoApp]
        public string DataInclusao  { get; set; }
        [CampoApp]
        public string Nota { get; set; }
        /// <summary>
        /// Both signature flags are bools that cannot be null, so an unset flag reads as false.
        /// </summary>
        [CampoApp]
        public bool AssinaturaSuperior   { get; set; }
        [CampoApp]
        public bool AssinaturaSubordinado { get; set; }
    }
}
