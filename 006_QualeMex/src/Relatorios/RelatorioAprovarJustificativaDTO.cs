/*
 * Holds one justification row with an integer Id and text date, user, client, justification type,
 * justification and image, every property marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioAprovarJustificativaDTO
    public class RelatorioAprovarJustificativaDTO
    {
        #region Propriedades
        [CampoApp]
        public int Id { get; set; }
        /// <summary>
        /// DataReferencia is a string, so sorting or comparing by date works on text unless it is
        /// parsed first.
        /// </summary>
        [CampoApp]
        public string DataReferencia { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public string TipoAgendaJustificativa { get; set; }
        [CampoApp]
        public string Justificativa { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioAprovarJustificativaDTO
}
