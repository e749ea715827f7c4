/*
 * Describes one recorded point as input: GUID, date and hour, double coordinates, battery and
 * network state, device identifiers, punch type, local type, status, an Imagem string and an
 * observation. It has no CampoApp markers. Compared with LocalIntermediarioDTO, it adds Imagem and
 * drops the parent references, type names, colour and HoraEditada.
 */
using QualeMex.Base;

namespace QualeMex.PontoEletronico
{
    public class LocalIntermediarioRequisicaoDTO : BaseDTO
    {
        public string GUID { get; set; }
        public string Data { get; set; }
        public string Hora { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public int IdTipoApontamento { get; set; }
        public int IdTipoLocalIntermediario { get; set; }
        public int IdStatusLocalIntermediario { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
    }
}
