/*
 * Summary of a material request: GUID, request number, date, client name and address, with every
 * field marked CampoApp.
 */
using ZenraVel.Atributos;
using System;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialAppDTO:QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public int NumeroSolicitacao { get; set; }
        [CampoApp]
        public DateTime Data { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public string Endereco { get; set; }
    }
}
