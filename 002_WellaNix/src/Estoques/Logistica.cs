/*
 * Entity for a logistics visit by a user with a subordinate, placed in the directorate, regional
 * and branch hierarchy, with app version and dates. For an optional client it records check-in and
 * check-out position, time, battery, network and location status.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Estoques
{
    /// <summary>
    /// A logistics visit, with check-in and check-out data.
    /// </summary>
    public class Logistica : BaseEntidade
    {
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdUsuario { get; set; }
        /// <summary>
        /// IdSubordinado is required, so it reads 0 when not set.
        /// </summary>
        public int IdSubordinado { get; set; }
        public int IdEmpresa { get; set; }
        public string GUID { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
        /// <summary>
        /// The client is optional while the check fields are not, so a visit with no client still
        /// stores coordinates and times.
        /// </summary>
        public int? IdCliente { get; set; }
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        /// <summary>
        /// Location status ids are the only nullable check fields.
        /// </summary>
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string Observacao { get; set; }
    }
}
