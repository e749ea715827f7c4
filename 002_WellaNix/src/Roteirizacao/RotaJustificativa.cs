/*
 * Entity recording a Justificativa text from a Usuario for a Cliente on a Rota. It also has
 * approval fields (approver, status, reply text and date), all nullable, which stay empty until
 * they are set.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaJustificativa : BaseEntidade
    {
        public int IdRota { get; set; }
        [ForeignKey("IdRota")]
        public virtual Rota Rota { get; set; }
        /// <summary>
        /// Two links point to Usuario, and their ForeignKey attributes keep IdUsuario and
        /// IdUsuarioAprovador apart.
        /// </summary>
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public string Justificativa { get; set; }
        /// <summary>
        /// The link to JsonRetorno is required, so every row must reference one.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }
        public int? IdUsuarioAprovador { get; set; }
        [ForeignKey("IdUsuarioAprovador")]
        public virtual Usuario UsuarioAprovador { get; set; }
        public int? IdStatus { get; set; }
        [ForeignKey("IdStatus")]
        public virtual Valor Status { get; set; }
        public string JustificativaAprovador { get; set; }
        public DateTime? DataAprovador { get; set; }
    }
}
