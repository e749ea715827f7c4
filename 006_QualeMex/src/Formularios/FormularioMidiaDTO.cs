/*
 * Describes one media file attached to a form, with description, file name, extension, file type
 * id and video thumbnail. Tamanho is a string, so size gets no numeric or unit check here.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioMidiaDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdFormulario { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string NomeArquivo { get; set; }
        [CampoApp]
        public string Extensao { get; set; }
        [CampoApp]
        public string Tamanho { get; set; }
        [CampoApp]
        public int IdTipoArquivo { get; set; }
        [CampoApp]
        public string ThumbVideo { get; set; }

        #endregion
    }
}
