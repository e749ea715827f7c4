/*
 * Describes one schedule task answer for a listing, with the user and their image, task text, date
 * and start and end times, status, justification and colour, plus the task and answer ids. Date
 * and times are strings, so this type applies no date format or parsing.
 */
using QualeMex.Base;
using ZenraVel.Atributos;


namespace QualeMex.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefaListagem
    {
        #region CampoApp
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string ImagemUsuario { get; set; }
        [CampoApp]
        public string Tarefa { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string DataTarefa { get; set; }
        [CampoApp]
        public string HorarioTarefa { get; set; }
        [CampoApp]
        public string HorarioTermino { get; set; }
        [CampoApp]
        public int Status { get; set; }
        [CampoApp]
        public int IdFacilitiesCronogramaTarefa { get; set; }
        [CampoApp]
        public int IdRespostaFacilitiesCronogramaTarefa { get; set; }
        [CampoApp]
        public string Justificativa { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        #endregion
        /// <summary>
        /// CorFarol and Superior sit outside the CampoApp region and carry no CampoApp marking,
        /// unlike every property above.
        /// </summary>
        public string CorFarol { get; set; }
        public string Superior { get; set; }
    }
}
