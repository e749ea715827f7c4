using System.Collections.Generic;

namespace QualeMex.Clientes.ConsultaCNPJ
{
    /// <summary>
    /// Reply of the public company-registry lookup by CNPJ; names match the snake_case JSON, which
    /// JavaScriptSerializer binds by name.
    /// </summary>
    public class PublicaCNPJ
    {
        public string razao_social { get; set; }
        public Porte porte { get; set; }
        public NaturezaJuridica natureza_juridica { get; set; }
        public QualificacaoDoResponsavel qualificacao_do_responsavel { get; set; }
        public Estabelecimento estabelecimento { get; set; }
    }
}
