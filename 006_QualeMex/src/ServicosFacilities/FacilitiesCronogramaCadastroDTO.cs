/*
 * Record derived from BaseDTO holding ids, Nome, Imagem, QRCode, Descricao and Periodo for an
 * IdFacilitiesCronograma. None of its members carries CampoApp.
 */
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class FacilitiesCronogramaCadastroDTO : BaseDTO
    {
        public int IdFacilitiesCronograma { get; set; }
        public string Nome { get; set; }
        public int IdCliente { get; set; }
        public int IdEmpresa { get; set; }
        public string Imagem { get; set; }
        public string QRCode { get; set; }
        public string Descricao { get; set; }
        public string Periodo { get; set; }
    }
}
