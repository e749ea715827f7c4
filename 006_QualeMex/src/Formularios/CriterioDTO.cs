/*
 * Holds a criterion's name and description, both marked CampoApp, on top of whatever BaseDTO
 * declares.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class CriterioDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        #endregion
    }
}
