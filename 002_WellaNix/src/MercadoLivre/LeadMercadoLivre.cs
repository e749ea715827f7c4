/*
 * Flat record of an incoming contact with no foreign keys; codigo is a long, so identifiers beyond
 * the int range fit.
 */
using System.ComponentModel.DataAnnotations;

namespace WellaNix.MercadoLivre
{
    public class LeadMercadoLivre : WellaNix.Base.BaseEntidade
    {
        public long codigo { get; set; }
        public string nome { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public string texto { get; set; }
        public string codigoImovel { get; set; }
    }
}
