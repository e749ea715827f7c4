/*
 * Summarises one user's targets and results across monthly, accumulated and coverage views. Each
 * view has a target, a sale amount and a percentage reached, and the type adds invoiced, portfolio
 * and visit sales and variable pay. All are CampoApp decimals beside the user id and name.
 */
using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class MetaMatinalGerencialDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        /// <summary>
        /// The type itself never derives these percentages from the target and sale values or
        /// checks them against each other; they hold whatever is assigned.
        /// </summary>
        [CampoApp]
        public decimal PorcentagemAtingidoMensal { get; set; }
        [CampoApp]
        public decimal PorcentagemAtingidoAcumulada { get; set; }
        [CampoApp]
        public decimal PorcentagemAtingidoCobertura { get; set; }
        [CampoApp]
        public decimal MetaMensal { get; set; }
        [CampoApp]
        public decimal MetaAcumulada { get; set; }
        [CampoApp]
        public decimal MetaCobertura { get; set; }
        [CampoApp]
        public decimal VendaMensal { get; set; }
        [CampoApp]
        public decimal VendaAcumulada { get; set; }
        [CampoApp]
        public decimal VendaCobertura { get; set; }
        [CampoApp]
        public decimal VendaFaturadas { get; set; }
        [CampoApp]
        public decimal VendaCarteira { get; set; }
        [CampoApp]
        public decimal VendaVisitacao { get; set; }
        [CampoApp]
        public decimal RemuneracaoVariavel { get; set; }
    }
}
