/*
 * Notification addressed to a user of a company, with title and message text, a JsonRetorno row, a
 * GUID string and two Valor classifications: feature type and body type.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Global
{
    public class Notificacao : BaseEntidade
    {
        public string Titulo { get; set; }
        public string Mensagem { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        /// <summary>
        /// All five keys in this class are non-nullable, so every referenced row must exist before
        /// saving; unlike in LocalizacaoUsuario, the feature type is mandatory here.
        /// </summary>
        public int IdTipoFuncionalidade { get; set; }
        [ForeignKey("IdTipoFuncionalidade")]
        public virtual Valor TipoFuncionalidade { get; set; }

        public int IdTipoCorpoNotificacao { get; set; }
        [ForeignKey("IdTipoCorpoNotificacao")]
        public virtual Valor TipoCorpoNotificacao { get; set; }

        public string GUID { get; set; }
    }
}
