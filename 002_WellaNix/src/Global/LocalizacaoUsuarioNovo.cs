/*
 * Declares the same properties as LocalizacaoUsuario as a separate entity type. It does not derive
 * from that class, so a change to one does not carry over to the other.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class LocalizacaoUsuarioNovo : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a sample saved without coordinates
        /// stores 0,0.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string StatusBateria { get; set; }

        public string StatusRede { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// Required, like IdUsuario and IdEmpresa, so a JsonRetorno row must exist before the
        /// sample is saved.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }

        /// <summary>
        /// These four readings are stored as text and need parsing before arithmetic or sorting.
        /// </summary>
        public string Precisao { get; set; }
        public string Velocidade { get; set; }
        public string Altitude { get; set; }
        public string Tempo { get; set; }
        /// <summary>
        /// IdCliente, IdTipoLocalizacao, IdTipoFuncionalidade and IdAvaliacao are nullable, so a
        /// sample can be stored with only its user, company and JsonRetorno links.
        /// </summary>
        public int? IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int? IdTipoLocalizacao { get; set; }
        [ForeignKey("IdTipoLocalizacao")]
        public virtual Valor TipoLocalizacao { get; set; }
        public int? IdTipoFuncionalidade { get; set; }
        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }

        public int? IdAvaliacao { get; set; }

        [ForeignKey("IdAvaliacao")]
        public virtual Avaliacao Avaliacao { get; set; }

        public bool GPS { get; set; }

    }
}
