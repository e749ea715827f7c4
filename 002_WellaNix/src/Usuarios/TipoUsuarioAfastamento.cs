/*
 * Lookup entity that gives each Empresa its own named TipoUsuarioAfastamento entries.
 * UsuarioAfastamento refers to these through IdTipoUsuarioAfastamento.
 */
using WellaNix.Base;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class TipoUsuarioAfastamento : BaseEntidade
    {
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
