/*
 * Adds a single Nome property, marked CampoApp, to what BaseDTO provides.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class DescontoDTO:BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public string Nome { get; set; }
        #endregion
    }
}
