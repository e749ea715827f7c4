/*
 * Declares request and reply shapes for boletos. These cover a new boleto with its nested customer
 * and address, a cancellation, login data and a token reply. They also cover a list reply and the
 * record returned for a created boleto. Lower-case class names such as cliente, endereco, itens
 * and item are used as they stand.
 */
using System.ComponentModel.DataAnnotations;
using ZenraVel.Atributos;

namespace QualeMex.IntegracaoSports.BS2
{
    public class CancelamentoBoletoBS2DTO
    {
        public string id { get; set; }
        public string justificativa { get; set; }
    }

    public class DadosBoletoDTO
    {
        public string seuNumero { get; set; }
        public string vencimento { get; set; }
        public decimal valor { get; set; }
        /// <summary>
        /// cliente is created with the object and its endereco with cliente, so setting
        /// dados.cliente.endereco.cep works without null checks; virtual lets a subclass override
        /// these properties.
        /// </summary>
        public virtual cliente cliente { get; set; } = new cliente();
    }

    public class cliente
    {
        public virtual endereco endereco { get; set; } = new endereco();
        public string telefone { get; set; }
        public string email { get; set; }
        public string tipo { get; set; }
        public string documento { get; set; }
        public string nome { get; set; }
    }

    public class endereco
    {
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string cep { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string estado { get; set; }
    }

    public class AutenticacaoBS2DTO
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string KeyAuthorization { get; set; }
    }

    public class ObterBoletoDTO
    {
        public string total { get; set; }
        /// <summary>
        /// itens is an array left null until assigned, while total is kept as text.
        /// </summary>
        public itens[] itens { get; set; }
    }

    public class itens
    {
        public string links { get; set; }
        public item item { get; set; }
    }

    public class item
    {
        public string id { get; set; }
        public string nossoNumero { get; set; }
        public string emissao { get; set; }
        public string vencimento { get; set; }
        public string pagamento { get; set; }
        public string cancelamento { get; set; }
        /// <summary>
        /// status is an int here, while the dates next to it are strings.
        /// </summary>
        public int status { get; set; }
    }

    public class RetornoAutenticacaoBS2DTO
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        /// <summary>
        /// expires_in is a string, so using it as a number needs parsing first.
        /// </summary>
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
    }


    /// <summary>
    /// Every property carries the CampoApp attribute. nossoNumero is a long here but a string in
    /// item, and valorPago and valorLiquidado are nullable, so they stay null until a value is set.
    /// </summary>
    public class RetornoBoletoGeradoDTO
    {
        [CampoApp]
        public string id { get; set; }

        [CampoApp]
        public long nossoNumero { get; set; }

        [CampoApp]
        public string seuNumero { get; set; }

        [CampoApp]
        public decimal valor { get; set; }
        [CampoApp]
        public decimal? valorPago { get; set; }
        [CampoApp]
        public decimal? valorLiquidado { get; set; }
        [CampoApp]
        public string vencimento { get; set; }
        [CampoApp]
        public string emissao { get; set; }
        [CampoApp]
        public string pagamento { get; set; }
        [CampoApp]
        public string cancelamento { get; set; }
        [CampoApp]
        public string codigoBarras { get; set; }
        [CampoApp]
        public string linhaDigitavel { get; set; }
        [CampoApp]
        public int status { get; set; }
    }
}
