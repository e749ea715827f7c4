/*
 * Entity storing an Imagem string with a GUID for one Usuario within one Empresa. Both links are
 * required because their keys are non-nullable ints.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.ValidacaoFacial
{
    public class ValidacaoFacial : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public string GUID { get; set; }

        /// <summary>
        /// The Varchar(MAX) column type removes the mapping's length cap on the image string.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Imagem { get; set; }
    }
}
