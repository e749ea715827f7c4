/*
 * Describes one flow entry of a form: its flow type by id and by text, whether it is permitted,
 * and its position by Ordem, all marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioFluxoDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int IdTipoFormularioFluxo { get; set; }

        [CampoApp]
        public string TipoFormularioFluxo { get; set; }

        [CampoApp]
        public bool Permite { get; set; }

        [CampoApp]
        public int Ordem { get; set; }

        #endregion
    }
}
