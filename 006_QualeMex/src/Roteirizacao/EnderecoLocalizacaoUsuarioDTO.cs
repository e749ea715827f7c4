/*
 * User location record: CPF, collaborator name, latitude and longitude, and street address parts.
 * It does not inherit BaseDTO, so it has no Id or Ativo.
 */
namespace QualeMex.Roteirizacao
{
    public class EnderecoLocalizacaoUsuarioDTO
    {
        public string CPF { get; set; }
        public string Colaborador { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
    }
}
