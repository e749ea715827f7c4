using System.Collections.Generic;

namespace QualeMex.Clientes.ConsultaCNPJ
{
    /// <summary>
    /// Establishment part of the registry reply: trade name, CNPJ and address.
    /// </summary>
    public class Estabelecimento
    {
        public string cnpj { get; set; }
        public string nome_fantasia { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
        public Cidade cidade { get; set; }
        public Estado estado { get; set; }
        public List<InscricoesEstaduais> inscricoes_estaduais { get; set; }
    }
}
