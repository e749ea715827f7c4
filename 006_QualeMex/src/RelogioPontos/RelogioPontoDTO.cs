/*
 * A clock-in record with device details: punch type, user and company ids, text date and time, GPS
 * coordinates, battery and network status, two IMEIs, a phone number, a device name, and two GUID
 * strings.
 */
using System;

namespace QualeMex.RelogioPontos
{
    public class RelogioPontoDTO : Base.BaseDTO
    {
        public string GUID { get; set; }
        public string Data { get; set; }
        public string Hora { get; set; }
        /// <summary>
        /// Both coordinates are doubles, so they read 0 when no position has been set.
        /// </summary>
        public Double Latitude { get; set; }
        public Double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public int IdTipoBatidaPonto { get; set; }
        public string Observacao { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string GUIDReferencia { get; set; }
    }
}
