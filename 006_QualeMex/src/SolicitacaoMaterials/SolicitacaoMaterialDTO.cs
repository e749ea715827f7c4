/*
 * Full material request. It holds the requester, client and company ids, the status id and text,
 * IdJsonRetorno, a GUID, the request number and an observation. It also holds the device's
 * position, battery, network, both IMEIs, phone number, device name, app and OS versions, plus its
 * item lines and client responses.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialDTO:QualeMex.Base.BaseDTO
    {
        public int IdSolicitacaoMaterial { get; set; }
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public int IdEmpresa { get; set; }
        public int IdTipoStatusSolicitacao { get; set; }
        public string TipoStatusSolicitacao { get; set; }
        public int IdJsonRetorno { get; set; }
        public string GUID { get; set; }
        public string Observacao { get; set; }
        public int NumeroSolicitacao { get; set; }
        /// <summary>
        /// Latitude and Longitude are doubles that default to 0 when unset.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }
        /// <summary>
        /// Each line carries an optional IdMaterialPreco and its own Valor and Quantidade.
        /// </summary>
        public List<SolicitacaoMaterialItemDTO> ListaSolicitacaoMaterialItem { get; set; }
        public List<SolicitacaoMaterialClienteRespostaDTO> ListaSolicitacaoMaterialClienteResposta { get; set; }

    }
}
