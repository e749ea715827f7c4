using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.GestaoPontos
{
    /// <summary>
    /// Cadastramento da gestão de pontos dos vendedores
    /// </summary>
    public class GestaoPonto : BaseEntidade
    {
        /// <summary>
        /// Data is stored as a string, not a DateTime, so its format is whatever the writer used
        /// and date comparisons on it are textual.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Status points at a Valor row rather than an enum, so the allowed statuses come from the
        /// data.
        /// </summary>
        public int IdStatusGestaoPonto { get; set; }

        // valor do status se aguardando aprovação, aprovado, reprovado, revertido
        [ForeignKey("IdStatusGestaoPonto")]
        public virtual Valor StatusGestaoPonto { get; set; }

        public int IdUsuario { get; set; }

        // usuario vendedor que está criando os pontos.
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Nullable because a record has no approver until a manager acts on it.
        /// </summary>
        public int? IdAprovador { get; set; }

        // usuario gestor que está aprovando os pontos.
        [ForeignKey("IdAprovador")]
        public virtual Usuario Aprovador { get; set; }

        public string Justificativa { get; set; }
    }

    /// <summary>
    /// Tabela que tem as batidas de pontos batida dos senvendores que será associada a gestão de pontos cadastrada
    /// </summary>
    public class GestaoPontoApontamento : BaseEntidade
    {
        // gestão que o apontamento realizado pertence.
        public int IdGestaoPonto { get; set; }

        /// <summary>
        /// Each punch belongs to exactly one GestaoPonto; deleting the parent depends on the
        /// cascade rules configured for this key.
        /// </summary>
        [ForeignKey("IdGestaoPonto")]
        public virtual GestaoPonto GestaoPonto { get; set; }

        /// <summary>
        /// Hora is a string too, so punch times sort and compare as text.
        /// </summary>
        public string Hora { get; set; }

        /// <summary>
        /// The punch type is a Valor row, so the kinds of punch are defined by data.
        /// </summary>
        public int IdTipoBatidaPonto { get; set; }

        [ForeignKey("IdTipoBatidaPonto")]
        public virtual Valor TipoBatidaPonto { get; set; }
    }
}
