/*
 * Holds one client contact: name, role, email and phone, the flags for the duties the contact
 * covers, and collection and class counts.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class ContatoISDTO : BaseDTO
    {
        public string CodigoIS { get; set; }
        public string CodigoProtheus { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        public string Escola { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        public int IdCargoIS { get; set; }
        public string CargoIS { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// These are three independent booleans, so a single contact can be the order, NPS and
        /// financial contact all at once.
        /// </summary>
        public bool ResponsavelPedido { get; set; }
        public bool ContatoNPS { get; set; }
        public bool ContatoFinanceiro { get; set; }
        public int Colecoes { get; set; }
        public int QuantidadeTurmas { get; set; }
    }

}
