/*
 * A flattened lead: contact name, phone, e-mail, message text and an item code held as text, keyed
 * by a long codigo.
 */
namespace QualeMex.MercadoLivre
{
    public class InsertLeadMercadoLivreDTO : Base.BaseDTO
    {
        public long codigo { get; set; }
        public string nome { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public string texto { get; set; }
        public string codigoImovel { get; set; }
    }
}
