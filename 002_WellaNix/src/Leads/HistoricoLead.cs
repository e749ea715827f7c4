/*
 * Records one activity on a lead. Each row belongs to a Lead and a TipoAtividadeLead, and can also
 * link a Usuario and a JsonRetorno; the nullable keys mark those two links as optional. Device and
 * location details are stored alongside the activity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Avaliacoes;
using WellaNix.Usuarios;

namespace WellaNix.Leads
{
    public class HistoricoLead : WellaNix.Base.BaseEntidade
    {
        #region -> IdLead
        public int IdLead { get; set; }
        [ForeignKey("IdLead")]
        public virtual Lead Lead { get; set; }
        public string Descricao { get; set; }
        public int IdTipoAtividadeLead { get; set; }
        [ForeignKey("IdTipoAtividadeLead")]
        public virtual TipoAtividadeLead TipoAtividadeLead { get; set; }
        /// <summary>
        /// Both dates are nullable, so an activity can be saved with either date left unset.
        /// </summary>
        public DateTime? DataAgendamento { get; set; }
        public DateTime? DataRealizacao { get; set; }
        public int? IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        public int? IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }
        public string GUID { get; set; }
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }
        /// <summary>
        /// These are non-nullable, so an entry saved without coordinates holds 0 and 0, which these
        /// fields alone can't tell apart from a real point at 0, 0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Boolean GPS { get; set; }
        #endregion
    }
}
