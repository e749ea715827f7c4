/*
 * Entity pairing a check-in with its check-out. Each side has its own coordinates, battery,
 * network and location status, marked by the In and Out suffixes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A check-in and check-out of a user at a client in a feature.
    /// </summary>
    public class CheckFuncionalidade : BaseEntidade
    {
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
        public int IdUsuario { get; set; }
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        public DateTime CheckIn { get; set; }
        /// <summary>
        /// CheckOut is nullable, so a record can exist with only its check-in. The Out coordinates
        /// are plain doubles and read 0 until they are set.
        /// </summary>
        public DateTime? CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string VersaoApp { get; set; }
        public string GUID { get; set; }
    }
}
