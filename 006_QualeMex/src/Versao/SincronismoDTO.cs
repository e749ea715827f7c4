/*
 * Device report tied to a user: app version, device name, number and system version, two IMEI
 * strings, battery, network, memory and installed-apps text, a position, a nullable sync type, a
 * send date string, a GPS flag, model and TempoAtivo text.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Versao
{
    public class SincronismoDTO : BaseDTO
    {
        public int IdUsuario { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        public string NomeAparelho { get; set; }
        public string NumeroAparelho { get; set; }
        public string VersaoSOAparelho { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Memory figures and DataEnvio are plain strings, so no unit or date format is enforced by
        /// this type.
        /// </summary>
        public string MemoriaDisponivel { get; set; }
        public string MemoriaTotal { get; set; }
        public string AppsInstalados { get; set; }
        public Nullable<int> IdTipoSincronismo { get; set; }
        public string DataEnvio { get; set; }
        public bool GPS { get; set; }
        public string Modelo { get; set; }
        public string TempoAtivo { get; set; }
    }
}
