/*
 * Holds a customer-notify flag, a payment date string and a decimal amount for a payment received
 * in cash.
 */
namespace QualeMex.IntegracaoSports.Asaas
{
    public class DadosReceiveInCash
    {
        public bool notifyCustomer { get; set; }
        public string paymentDate { get; set; }
        public decimal value { get; set; }

    }
}
