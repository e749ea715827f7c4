using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Integracao.Cyvilia
{
    /// <summary>
    /// Client payload sent to the external system; the lowercase names set the JSON keys, and the
    /// inline comments give their meaning.
    /// </summary>
    public class PayloadClienteCyviliaDTO
    {
        public int idCliente { get; set; }//codigo do cliente
        public int cod_vendedor { get; set; }//codigo do vendedor
        public string razao { get; set; }// razão social
        public string fantasia { get; set; }// fantasia
        public string cnpjcpf { get; set; }// cnpj ou cpf
        public string inscricaoestadual { get; set; }//inscrição estadual
        public string obs { get; set; }//observação


        /// <summary>
        /// Starts as an empty array so an unset list is sent as an empty JSON array, not null.
        /// </summary>
        public string[] telefones { get; set; } = new string[0];

        public string e_mail { get; set; }// e-mail
        public string fgrevenda { get; set; }
        public string fgcontribicms { get; set; }
        public string emailnfeauto { get; set; }
        public string tipocontrib { get; set; }//tipo de contribuinte
        /// <summary>
        /// Has no default, so it is sent as null when nothing sets it.
        /// </summary>
        public endereco[] endereco { get; set; }
        public int id_tabela { get; set; }//tabela de preço
        public int tipo_empresa { get; set; }//tipo de empresa
        public int canal { get; set; }//canal
        public int cluster { get; set; }//cluster
    }

    /// <summary>
    /// Address entry of the client payload; the lowercase class name matches the external JSON.
    /// </summary>
    public class endereco
    {
        /// <summary>
        /// Defaults to group 1 when no other group is set.
        /// </summary>
        public int id_grupo { get; set; } = 1;
        public string complemento { get; set; }//complemento do endereço
        public string cidade { get; set; }//cidade
        public string numero { get; set; }// numero do endereço
        public string bairro { get; set; }//bairro
        public string logradouro { get; set; }//endereco
        public string cep { get; set; }//cep
        public string uf { get; set; }//estado
    }

    /// <summary>
    /// Reply from the external system to a client send; the id comes back as text.
    /// </summary>
    public class ResponseClienteDTO
    {
        public int code { get; set; }
        public string message { get; set; }
        public string route { get; set; }
        public string id_cliente { get; set; }
    }
}
