/*
 * Records a route submission by a user. The route, company, route type from the Valor table and
 * JSON return are each referenced by a required integer key. It also holds a GUID, the app version
 * as text, and the send and completion times.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Roteirizacao
{
    public class RotaResposta : BaseEntidade
    {
        /// <summary>
        /// A text GUID with no format check here.
        /// </summary>
        public string GUID { get; set; }

        #region Usuario
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual WellaNix.Usuarios.Usuario Usuario { get; set; }
        #endregion Usuario

        #region Rota
        public int IdRota { get; set; }
        [ForeignKey("IdRota")]
        public virtual WellaNix.Roteirizacao.Rota Rota { get; set; }
        #endregion Rota

        #region Empresa
        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual WellaNix.Global.Empresa Empresa { get; set; }
        #endregion Empresa

        #region TipoRota
        public int IdTipoRota { get; set; }
        [ForeignKey("IdTipoRota")]
        public virtual WellaNix.Global.Valor TipoRota { get; set; }
        #endregion TipoRota

        #region JsonRetorno
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual WellaNix.Avaliacoes.JsonRetorno JsonRetorno { get; set; }
        #endregion JsonRetorno

        public string VersaoApp { get; set; }
        /// <summary>
        /// DataEnvio and DataRealizacao are separate non-nullable times, so an unset value defaults
        /// to DateTime.MinValue.
        /// </summary>
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
    }
}
