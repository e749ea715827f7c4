/*
 * A material request from a required Usuario for a Cliente and Empresa, tied to a required
 * JsonRetorno and carrying location and device details as text and numbers.
 * SolicitacaoMaterialItem and StatusSolicitacaoMaterial rows point back to it through
 * IdSolicitacaoMaterial.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Avaliacoes;
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SolicitacaoMaterial : BaseEntidade
    {
        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdJsonRetorno { get; set; }

        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        public string GUID { get; set; }

        public string Observacao { get; set; }

        public int NumeroSolicitacao { get; set; }

        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so an unset position reads as 0,0 and
        /// cannot be told apart from a real reading at that point.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Bateria { get; set; }

        public string Rede { get; set; }

        public string ImeiPrimario { get; set; }

        public string ImeiSecundario { get; set; }

        public string NumeroTelefone { get; set; }

        public string NomeEquipamento { get; set; }

        public string VersaoApp { get; set; }

        public string VersaoSOAparelho { get; set; }

        /// <summary>
        /// This status link is optional and independent of the StatusSolicitacaoMaterial rows;
        /// nothing here keeps the two in step.
        /// </summary>
        public int? IdStatusSolicitacaoMaterial { get; set; }

        [ForeignKey("IdStatusSolicitacaoMaterial")]
        public virtual Valor StatusSolicitacaoMaterial { get; set; }
    }
}
