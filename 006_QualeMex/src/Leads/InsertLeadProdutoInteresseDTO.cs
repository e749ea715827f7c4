/*
 * Holds the three ids that link a user, a lead and a product.
 */
namespace QualeMex.Leads
{
    public class InsertLeadProdutoInteresseDTO
    {
        public int IdUsuario { get; set; }
        public int IdLead { get; set; }
        public int IdProdutoLead { get; set; }
    }
}
