/*
 * Records one Deslocamento for a user and a reference date, linked to a JsonRetorno row. It
 * carries a required approval status plus an optional approval type and note.
 */
namespace WellaNix.PontoEletronico
{
    using WellaNix.Avaliacoes;
    using WellaNix.Base;
    using WellaNix.Clientes;
    using WellaNix.Global;
    using WellaNix.Produtos;
    using WellaNix.Usuarios;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Deslocamento : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        /// <summary>
        /// DataReferencia and GUID are plain strings with no length or format rule here.
        /// </summary>
        public string DataReferencia { get; set; }
        public string GUID { get; set; }

        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        /// <summary>
        /// The nullable id makes this link optional, while IdTipoStatusAprovacao below is required
        /// and resolves through the shared Valor entity.
        /// </summary>
        public int? IdTipoDeslocamentoAprovacao { get; set; }
        [ForeignKey("IdTipoDeslocamentoAprovacao")]
        public virtual TipoDeslocamentoAprovacao TipoDeslocamentoAprovacao { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string ObservacaoAprovacao { get; set; }

        public int IdTipoStatusAprovacao { get; set; }
        [ForeignKey("IdTipoStatusAprovacao")]
        public virtual Valor TipoStatusAprovacao { get; set; }
    }
}
