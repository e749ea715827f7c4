/*
 * Describes an approval type for deslocamentos, with a name, a description and a company id, all
 * marked with CampoApp, on top of BaseDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.PontoEletronico
{
    public class TipoDeslocamentoAprovacaoDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
