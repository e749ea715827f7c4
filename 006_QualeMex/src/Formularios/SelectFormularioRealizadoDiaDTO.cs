/*
 * Pairs a form id with its RealizadoDia flag, both marked CampoApp, with no base class.
 */
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class SelectFormularioRealizadoDiaDTO
    {
        #region Campos

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public bool RealizadoDia { get; set; }

        #endregion
    }
}
