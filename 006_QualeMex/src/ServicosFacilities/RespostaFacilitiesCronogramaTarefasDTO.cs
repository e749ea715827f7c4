/*
 * Top of a three-level answer tree. This record lists
 * RespostaFacilitiesCronogramaTarefasQuestionarioDTO entries, each of those lists
 * RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO entries, and each child points back to
 * its parent through an id.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefasDTO : BaseDTO
    {
        public int IdFacilitiesCronograma { get; set; }
        public int IdFacilitiesCronogramaTarefas { get; set; }
        public int? IdUsuario { get; set; }
        public int? IdCliente { get; set; }
        public int IdEmpresa { get; set; }

        /// <summary>
        /// Besides the answer ids, the record holds coordinates, battery, network, IMEI, phone
        /// number, device name and app and OS version values.
        /// </summary>
        public string QRCode { get; set; }
        public string GUID { get; set; }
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
        public int IdTipoRealizacao { get; set; }
        public bool FormularioExterno { get; set; }
        /// <summary>
        /// DataInicio and DataTermino are strings. IdFacilitiesCronogramaTarefaAgenda, IdUsuario
        /// and IdCliente are nullable.
        /// </summary>
        public string DataInicio { get; set; }
        public string DataTermino { get; set; }
        public int? IdFacilitiesCronogramaTarefaAgenda { get; set; }
        public virtual List<RespostaFacilitiesCronogramaTarefasQuestionarioDTO> ListaRespostaFacilitiesCronogramaTarefasQuestionario { get; set; }

    }
    
}
