/*
 * Entity for the header of a facilities evaluation at a LocalFacilities, placed in the hierarchy
 * with user, role, feature type, battery, network, app version and dates; its answers point to it
 * through IdAvaliacaoFacilities.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Facilities
{
    /// <summary>
    /// A facilities evaluation made at a location.
    /// </summary>
    public class AvaliacaoFacilities : BaseEntidade
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdUsuario { get; set; }
        public int IdCargo { get; set; }
        public int IdLocalFacilities { get; set; }
        public int IdTipoFuncionalidade { get; set; }
        /// <summary>
        /// Battery and network are captured once here, not split into in and out as on the visit
        /// entities.
        /// </summary>
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
    }
}
