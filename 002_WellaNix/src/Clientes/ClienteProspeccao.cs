/*
 * Entity for a prospecting visit by a user to a client, recording check-in and check-out position,
 * battery and network.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// A prospecting visit to a client, with check-in and check-out data.
    /// </summary>
    public class ClienteProspeccao : BaseEntidade
    {
        public int IdCliente { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        /// <summary>
        /// CheckIn and CheckOut are strings here, while other visit entities use DateTime, so
        /// comparing them needs parsing.
        /// </summary>
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public int IdUsuario { get; set; }
    }
}
