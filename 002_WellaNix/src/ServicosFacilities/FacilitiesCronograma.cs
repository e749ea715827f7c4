/*
 * A named cronograma owned by a required Cliente and Empresa, with an optional Usuario. Its
 * FacilitiesCronogramaTarefas rows point back to it through IdFacilitiesCronograma.
 */
namespace WellaNix.ServicosFacilities
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Formularios;
    using WellaNix.Global;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FacilitiesCronograma : BaseEntidade
    {
        public string Nome { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        /// <summary>
        /// Varchar(MAX) makes Imagem an unbounded non-Unicode column instead of the default string
        /// mapping.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
    }
}
