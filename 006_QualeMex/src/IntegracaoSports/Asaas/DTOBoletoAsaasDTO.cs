/*
 * Declares data shapes for charges and customers in two naming styles. DadosBoletoAsaasDTO and
 * DadosClienteAsaasDTO use lower-case fields. DadosBoletoQualeMex uses capitalised names and is
 * the only class here deriving from BaseDTO. The file also holds login settings and a stored
 * charge record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QualeMex.Base;

namespace QualeMex.IntegracaoSports.Asaas
{
    public class AutenticacaoAsaasDTO
    {
        public string UsuarioAgente { get; set; }
        public string Token { get; set; }
        public string Url { get; set; }
    }
    
    /// <summary>
    /// dueDate is a string, so its date format is set by the code that fills it, while value is a
    /// decimal.
    /// </summary>
    public class DadosBoletoAsaasDTO
    {
        public string customer { get; set; }
        public string billingType { get; set; }
        public decimal value { get; set; }
        public string dueDate { get; set; }
        public string description { get; set; }
        public string externalReference { get; set; }
    }

    /// <summary>
    /// QtdeParcelas and Taxa are nullable ints, so absent values stay null, while Valor,
    /// ValorUnitario and ValorDesconto read as 0 when unset.
    /// </summary>
    public class DadosBoletoQualeMex : BaseDTO
    {
        public decimal Valor { get; set; }
        public DateTime Vencimento { get; set; }
        public int? QtdeParcelas { get; set; }
        public string Responsavel { get; set; }
        public string CPFResponsavel { get; set; }
        public string TelefoneResponsavel { get; set; }
        public string CelularResponsavel { get; set; }
        public string EmailResponsavel { get; set; }
        public string CepResponsavel { get; set; }
        public string NumeroEnderecoResponsavel { get; set; }
        public string NomeAluno { get; set; }
        public int IdCliente { get; set; }
        public int? Taxa { get; set; }
        public string NomeProduto { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal ValorDesconto { get; set; }
        public string MotivoDesconto { get; set; }
        /// <summary>
        /// IdClienteAsaas is text and stays null until assigned.
        /// </summary>
        public string IdClienteAsaas { get; set; }
    }

    public class DadosClienteAsaasDTO
    {
        public string name { get; set; }
        public string cpfCnpj { get; set; }
        public string email { get; set; }
        public string postalCode { get; set; }
        public string addressNumber { get; set; }
        public string phone { get; set; }
        public string mobilePhone { get; set; }
        public string externalReference { get; set; }
    }

    /// <summary>
    /// Pagamento and Valor are nullable, while Vencimento and Geracao are not and read as
    /// DateTime.MinValue if never set.
    /// </summary>
    public class BoletoAsaasDTO
    {
        public string IdVenda { get; set; }
        public string IdBoletoAsaas { get; set; }
        public DateTime Vencimento { get; set; }
        public DateTime Geracao { get; set; }
        public DateTime? Pagamento { get; set; }
        public decimal? Valor { get; set; }
        public string Imagem { get; set; }
        public string Status { get; set; }
        public string Observacao { get; set; }
    }
}
