/*
 * Mood record tying a user and a company to a Valor mood type, with an optional note, a
 * JsonRetorno row and a GUID string.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Humor : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
        public int IdTipoHumor { get; set; }
        [ForeignKey("IdTipoHumor")]
        public virtual Valor TipoHumor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Non-nullable, so the referenced JsonRetorno row must exist before this record is saved;
        /// every key in this class is required.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }
        public string GUID { get; set; }
    }
}
