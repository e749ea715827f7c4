/*
 * Material request carrying the fields of SolicitacaoMaterialDTO except IdSolicitacaoMaterial and
 * the TipoStatusSolicitacao text. Its lines are typed as SolicitacaoMaterialItemRequisicaoDTO, and
 * its client responses sit in a virtual list.
 */
using System.Collections.Generic;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialRequisicaoDTO:QualeMex.Base.BaseDTO
    {
        public int IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public int IdEmpresa { get; set; }
        public int IdTipoStatusSolicitacao { get; set; }
        public int IdJsonRetorno { get; set; }
        public string GUID { get; set; }
        public string Observacao { get; set; }
        public int NumeroSolicitacao { get; set; }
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
        /// Lines use SolicitacaoMaterialItemRequisicaoDTO rather than SolicitacaoMaterialItemDTO,
        /// so the two request types cannot share item lists without converting them.
        /// </summary>
        public List<SolicitacaoMaterialItemRequisicaoDTO> ListaSolicitacaoMaterialItem { get; set; }
        public virtual List<SolicitacaoMaterialClienteRespostaDTO> ListaSolicitacaoMaterialClienteResposta { get; set; }

    }
}
