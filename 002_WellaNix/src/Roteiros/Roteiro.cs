/*
 * Places a Cliente in a Usuario's Roteiro for one DiaSemana within an Empresa, with an Ordem
 * position and a ReplicarRoteiro value.
 */
namespace WellaNix.Roteiros
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Roteiro : BaseEntidade
    {
        [Required]
        public int IdDiaSemana { get; set; }
        [ForeignKey("IdDiaSemana")]
        public virtual Valor DiaSemana { get; set; }

        /// <summary>
        /// IdUsuarioCliente links to a UsuarioCliente row, while IdUsuario and IdCliente are also
        /// stored as separate required keys.
        /// </summary>
        public int IdUsuarioCliente { get; set; }
        [ForeignKey("IdUsuarioCliente")]
        public virtual UsuarioCliente UsuarioCliente { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        /// <summary>
        /// ReplicarRoteiro is an int rather than a bool, so more than two values can be stored.
        /// </summary>
        public int ReplicarRoteiro { get; set; }

        public int Ordem { get; set; }
    }
}
