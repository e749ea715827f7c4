/*
 * Pairs a Quantidade with an IdCliente, both marked CampoApp, with no base class.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialRealizadoMesDTO
    {
        [CampoApp]
        public int Quantidade { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
    }
}
