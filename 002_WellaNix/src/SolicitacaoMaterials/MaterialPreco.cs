/*
 * Holds minimum, maximum and ideal decimal values for a required Material. Nothing here enforces
 * ValorMinimo <= ValorIdeal <= ValorMaximo, so the class does not reject a row such as 10, 5, 8.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MaterialPreco : BaseEntidade
    {
        public int IdMaterial { get; set; }

        [ForeignKey("IdMaterial")]
        public virtual Material Material { get; set; }

        public decimal ValorMinimo { get; set; }

        public decimal ValorMaximo { get; set; }

        public decimal ValorIdeal { get; set; }
    }
}
