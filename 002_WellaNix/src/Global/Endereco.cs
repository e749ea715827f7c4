/*
 * Address with street fields capped at 100 characters, a required city, an optional Valor address
 * type, coordinates and an optional owning company.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Endereco : BaseEntidade
    {
        [MaxLength(100)]
        public string Logradouro { get; set; }

        [MaxLength(100)]
        public string Numero { get; set; }

        [MaxLength(100)]
        public string Complemento { get; set; }

        [MaxLength(100)]
        public string Bairro { get; set; }

        /// <summary>
        /// At most 8 characters, the digits only; 00000-000 with its hyphen is 9 and fails
        /// validation.
        /// </summary>
        [MaxLength(8)]
        public string CEP { get; set; }

        public int IdCidade { get; set; }
        [ForeignKey("IdCidade")]
        public virtual Cidade Cidade { get; set; }

        public int? IdTipoEndereco { get; set; }

        [ForeignKey("IdTipoEndereco")]
        public virtual Valor TipoEndereco { get; set; }
        /// <summary>
        /// Non-nullable doubles, so an address saved without coordinates stores 0,0 rather than
        /// null.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Nullable, so an address need not belong to any company.
        /// </summary>
        public int? IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
