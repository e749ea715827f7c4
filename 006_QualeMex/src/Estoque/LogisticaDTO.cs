/*
 * Logistics submission holding the organizational, user, subordinate and company ids, a GUID, an
 * IdJsonRetorno, the app version, send and completion dates, an optional client, and check-in and
 * check-out snapshots of position, time, battery and network. Its lines sit in ListaLogisticaItem,
 * each a LogisticaItemDTO.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.Estoque
{
    public class LogisticaDTO : QualeMex.Base.BaseDTO
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdUsuario { get; set; }
        public int IdSubordinado { get; set; }
        public int IdEmpresa { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        /// <summary>
        /// Both dates are strings, not DateTime, so no parsing or format check happens in this
        /// class.
        /// </summary>
        public string DataEnvio { get; set; }
        public string DataRealizacao { get; set; }
        /// <summary>
        /// Nullable, so a record can exist with no client set.
        /// </summary>
        public int? IdCliente { get; set; }
        public Double LatitudeIn { get; set; }
        public Double LongitudeIn { get; set; }
        public Double LatitudeOut { get; set; }
        public Double LongitudeOut { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string Observacao { get; set; }
        public virtual List<LogisticaItemDTO> ListaLogisticaItem { get; set; }

    }
}
