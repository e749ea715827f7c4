/*
 * Holds one payment record whose id, external reference, slip link, billing type, status,
 * description and dates are all strings. Only value and deleted are nullable, so fields missing
 * from a response stay null rather than turning into 0 or false.
 */
namespace QualeMex.IntegracaoSports.Asaas
{
    public class ResponseDataAsaas
    {

        public string id { get; set; }
        public string externalReference { get; set; }
        public string bankSlipUrl { get; set; }
        public string billingType { get; set; }
        public decimal? value { get; set; }
        public string status { get; set; }
        public string dueDate { get; set; }
        public string dateCreated { get; set; }
        public string paymentDate { get; set; }
        public string description { get; set; }
        public bool? deleted { get; set; }

    }
}
