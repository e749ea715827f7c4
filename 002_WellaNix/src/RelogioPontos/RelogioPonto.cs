/*
 * Records one clock punch by a Usuario in an Empresa, with date and hour as text, latitude and
 * longitude, device and network state, and a TipoBatidaPonto from Valor.
 */
namespace WellaNix.RelogioPontos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class RelogioPonto : BaseEntidade
    {
        public string GUID { get; set; }
        /// <summary>
        /// Data and Hora are separate strings, so ordering or comparing punches requires parsing
        /// outside this class.
        /// </summary>
        public string Data { get; set; }
        public string Hora { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }

        public string NomeEquipamento { get; set; }

        public int IdTipoBatidaPonto { get; set; }
        [ForeignKey("IdTipoBatidaPonto")]
        public virtual Valor TipoBatidaPonto { get; set; }

        public string Observacao { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// GUIDReferencia is a plain string with no foreign key, so any link it makes to another
        /// record's GUID is not enforced.
        /// </summary>
        public string GUIDReferencia { get; set; }
    }
}
